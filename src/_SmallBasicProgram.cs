/// <summary>
/// Animates a wire-frame box in a 500 by 500 Small Basic graphics window, and the box's top face
/// turns when the A or D key is pressed. _Main sets the four top corners and the end of a spare
/// line, copies the corners into the localpo fields, and starts a 100 ms timer whose tick runs
/// desenhar. desenhar clears the window, redraws everything from the shared static corner fields
/// and hooks verificartecla to KeyDown. The key handler moves the corners through girarparaesquerda
/// or girarparadireita, so each change appears on the next tick.
/// </summary>
internal sealed class _SmallBasicProgram {
    /// <summary>
    /// The localpo fields hold the starting top corners. They are set once in _Main and read only
    /// by girarparadireita, which uses them to detect when a corner has come round and to know
    /// where to snap it.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive localpoay;
    private static Microsoft.SmallBasic.Library.Primitive localpobx;
    private static Microsoft.SmallBasic.Library.Primitive localpoby;
    private static Microsoft.SmallBasic.Library.Primitive localpocx;
    private static Microsoft.SmallBasic.Library.Primitive localpocy;
    private static Microsoft.SmallBasic.Library.Primitive localpodx;
    private static Microsoft.SmallBasic.Library.Primitive localpody;
    /// <summary>
    /// This is the far end of the extra line drawn from corner D. Each D press in girarparadireita
    /// pulls it halfway toward D.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive c2poax;
    private static Microsoft.SmallBasic.Library.Primitive c2poay;
    private static Microsoft.SmallBasic.Library.Primitive comqima;
    private static Microsoft.SmallBasic.Library.Primitive poex;
    private static Microsoft.SmallBasic.Library.Primitive poey;
    private static Microsoft.SmallBasic.Library.Primitive pofx;
    private static Microsoft.SmallBasic.Library.Primitive pofy;
    private static Microsoft.SmallBasic.Library.Primitive pogx;
    private static Microsoft.SmallBasic.Library.Primitive pogy;
    private static Microsoft.SmallBasic.Library.Primitive pohx;
    private static Microsoft.SmallBasic.Library.Primitive pohy;
    /// <summary>
    /// Counts A presses and is drawn at the bottom left. girarparaesquerda uses it to choose which
    /// edge the corners slide along.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive angulo;
    private static Microsoft.SmallBasic.Library.Primitive pdxc2ax;
    private static Microsoft.SmallBasic.Library.Primitive altqima;
    private static Microsoft.SmallBasic.Library.Primitive pydxc2ax;
    private static Microsoft.SmallBasic.Library.Primitive girar;
    /// <summary>
    /// Holds "Yes" until the first A press. That press sets angulo to 1 instead of adding to it,
    /// then flips this flag to "Not".
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive pvez;
    /// <summary>
    /// These are the top-face corners A (poax, poay) through D (podx, pody). Their starting values
    /// form a rhombus with A at the left, B at the top, C at the right and D at the bottom.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive poax;
    private static Microsoft.SmallBasic.Library.Primitive poay;
    private static Microsoft.SmallBasic.Library.Primitive pobx;
    private static Microsoft.SmallBasic.Library.Primitive poby;
    private static Microsoft.SmallBasic.Library.Primitive pocx;
    private static Microsoft.SmallBasic.Library.Primitive pocy;
    private static Microsoft.SmallBasic.Library.Primitive podx;
    private static Microsoft.SmallBasic.Library.Primitive pody;
    private static Microsoft.SmallBasic.Library.Primitive localpoax;
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = (Microsoft.SmallBasic.Library.Primitive)500d;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = (Microsoft.SmallBasic.Library.Primitive)500d;
        girar = (Microsoft.SmallBasic.Library.Primitive)"Yes";
        pvez = (Microsoft.SmallBasic.Library.Primitive)"Yes";
        poax = (Microsoft.SmallBasic.Library.Primitive)100d;
        poay = (Microsoft.SmallBasic.Library.Primitive)65d;
        pobx = (Microsoft.SmallBasic.Library.Primitive)250d;
        poby = (Microsoft.SmallBasic.Library.Primitive)15d;
        pocx = (Microsoft.SmallBasic.Library.Primitive)400d;
        pocy = (Microsoft.SmallBasic.Library.Primitive)65d;
        podx = (Microsoft.SmallBasic.Library.Primitive)250d;
        pody = (Microsoft.SmallBasic.Library.Primitive)115d;
        // Takes the snapshot before any key press has moved a corner.
        localpoax = poax;
        localpoay = poay;
        localpobx = pobx;
        localpoby = poby;
        localpocx = pocx;
        localpocy = pocy;
        localpodx = podx;
        localpody = pody;
        c2poax = (Microsoft.SmallBasic.Library.Primitive)400d;
        c2poay = (Microsoft.SmallBasic.Library.Primitive)165d;
        Microsoft.SmallBasic.Library.Timer.Interval = (Microsoft.SmallBasic.Library.Primitive)100d;
        // Every 100 ms the window is cleared and redrawn from the current corner fields.
        Microsoft.SmallBasic.Library.Timer.Tick += new Microsoft.SmallBasic.Library.SmallBasicCallback(desenhar);
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
    internal static void desenhar() {
        Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
        Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(verificartecla);
        // Bottom corners E to H sit 130 pixels straight below A to D, so the side edges stay
        // vertical however the top face has moved.
        poex = poax;
        poey = poay + (Microsoft.SmallBasic.Library.Primitive)130d;
        pofx = pobx;
        pofy = poby + (Microsoft.SmallBasic.Library.Primitive)130d;
        pogx = pocx;
        pogy = pocy + (Microsoft.SmallBasic.Library.Primitive)130d;
        pohx = podx;
        pohy = pody + (Microsoft.SmallBasic.Library.Primitive)130d;
        // Draws the top face A-B-C-D first, then the four vertical edges, then the bottom face
        // E-F-G-H.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(poax, poay, pobx, poby);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pobx, poby, pocx, pocy);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pocx, pocy, podx, pody);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(podx, pody, poax, poay);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(poax, poay, poex, poey);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pobx, poby, pofx, pofy);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pocx, pocy, pogx, pogy);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(podx, pody, pohx, pohy);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(poex, poey, pohx, pohy);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pofx, pofy, poex, poey);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pogx, pogy, pofx, pofy);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(pohx, pohy, pogx, pogy);
        // Draws the extra line from D to the point that girarparadireita moves.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(podx, pody, c2poax, c2poay);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)450d, angulo);
    }
    internal static void verificartecla() {
        // Primitive equality yields a Small Basic truth value, which ConvertToBoolean turns into a
        // C# bool. The corners move before angulo is updated, so each press uses the count from
        // before that press.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"A")) {
            girarparaesquerda();
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pvez == (Microsoft.SmallBasic.Library.Primitive)"Yes")) {
                angulo = (Microsoft.SmallBasic.Library.Primitive)1d;
                pvez = (Microsoft.SmallBasic.Library.Primitive)"Not";
            } else {
                angulo += (Microsoft.SmallBasic.Library.Primitive)1d;
            }
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"D")) {
            girarparadireita();
        }
    }
    internal static void girarparaesquerda() {
        // While angulo is in [0, 50), each corner slides toward the corner before it in steps of 3
        // across and 1 down or up, matching the rhombus edge slope. For example, A at (100,65)
        // takes steps of (+3,+1) and reaches D's spot (250,115) after 50 steps.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((angulo >= (Microsoft.SmallBasic.Library.Primitive)0d), (angulo < (Microsoft.SmallBasic.Library.Primitive)50d)))) {
            poax += (Microsoft.SmallBasic.Library.Primitive)3d;
            poay += (Microsoft.SmallBasic.Library.Primitive)1d;
            pobx -= (Microsoft.SmallBasic.Library.Primitive)3d;
            poby += (Microsoft.SmallBasic.Library.Primitive)1d;
            pocx -= (Microsoft.SmallBasic.Library.Primitive)3d;
            pocy -= (Microsoft.SmallBasic.Library.Primitive)1d;
            podx += (Microsoft.SmallBasic.Library.Primitive)3d;
            pody -= (Microsoft.SmallBasic.Library.Primitive)1d;
        }
        // From 50 to 99, each corner carries on along the next edge, so A moves from D's spot
        // toward C. At 100 or more, neither block runs and nothing moves.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((angulo >= (Microsoft.SmallBasic.Library.Primitive)50d), (angulo < (Microsoft.SmallBasic.Library.Primitive)100d)))) {
            poax += (Microsoft.SmallBasic.Library.Primitive)3d;
            poay -= (Microsoft.SmallBasic.Library.Primitive)1d;
            pobx += (Microsoft.SmallBasic.Library.Primitive)3d;
            poby += (Microsoft.SmallBasic.Library.Primitive)1d;
            pocx -= (Microsoft.SmallBasic.Library.Primitive)3d;
            pocy += (Microsoft.SmallBasic.Library.Primitive)1d;
            podx -= (Microsoft.SmallBasic.Library.Primitive)3d;
            pody -= (Microsoft.SmallBasic.Library.Primitive)1d;
        }
    }
    internal static void girarparadireita() {
        // On the first call A steps to x 97, which equals localpoax − 3, so A snaps to D's
        // starting spot (250,115). Later calls slide it by (−3,−1) back toward (100,65). When it
        // steps to 97 again, the snap repeats. B, C and D follow the same pattern, each snapping
        // to the previous corner's starting spot.
        poax -= (Microsoft.SmallBasic.Library.Primitive)3d;
        poay -= (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(poax == localpoax - (Microsoft.SmallBasic.Library.Primitive)3d)) {
            poax = localpodx;
            poay = localpody;
        }
        pobx += (Microsoft.SmallBasic.Library.Primitive)3d;
        poby -= (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pobx == localpobx + (Microsoft.SmallBasic.Library.Primitive)3d)) {
            pobx = localpoax;
            poby = localpoay;
        }
        pocx += (Microsoft.SmallBasic.Library.Primitive)3d;
        pocy += (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pocx == localpocx + (Microsoft.SmallBasic.Library.Primitive)3d)) {
            pocx = localpobx;
            pocy = localpoby;
        }
        podx -= (Microsoft.SmallBasic.Library.Primitive)3d;
        pody += (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(podx == localpodx - (Microsoft.SmallBasic.Library.Primitive)3d)) {
            podx = localpocx;
            pody = localpocy;
        }
        // Moves the line end halfway toward the new D. On the first press D is at (400,65) and the
        // end is at (400,165), so the end moves to (400,115). On the next press D is at (397,66),
        // which brings the end to (398.5, 90.5).
        comqima = podx - c2poax;
        pdxc2ax = comqima / (Microsoft.SmallBasic.Library.Primitive)2d;
        altqima = pody - c2poay;
        pydxc2ax = altqima / (Microsoft.SmallBasic.Library.Primitive)2d;
        c2poax += pdxc2ax;
        c2poay += pydxc2ax;
    }
    public _SmallBasicProgram() {
    }
}
