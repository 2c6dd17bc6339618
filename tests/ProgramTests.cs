using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

// Each test starts the program afresh, as Main does, and closes its window at its end.
public sealed class ProgramTests : IDisposable {
    private readonly Thread program = new Thread(_SmallBasicProgram._Main);

    public ProgramTests() {
        // The program's fields are static: clear them, as a new process would have them.
        foreach (var field in typeof(_SmallBasicProgram).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            field.SetValue(null, default(Primitive));
        var before = GraphicsWindow.Form;
        program.Start();
        WaitFor(() => GraphicsWindow.Form != before && Frame().Length == 14);
        // One more tick, so that a KeyDown handler added on each tick would stack up.
        NextFrame();
    }

    public void Dispose() {
        GraphicsWindow.Run(GraphicsWindow.Form.Close);
        Assert.True(program.Join(TimeSpan.FromSeconds(10)), "the program did not end with its window");
    }

    [Fact]
    public void StartDrawsTheCubeInA500By500Window() {
        Assert.Equal(new System.Drawing.Size(500, 500), GraphicsWindow.Form.ClientSize);
        Assert.Equal(new[] {
            "100,65 250,15", "250,15 400,65", "400,65 250,115", "250,115 100,65",
            "100,65 100,195", "250,15 250,145", "400,65 400,195", "250,115 250,245",
            "100,195 250,245", "250,145 100,195", "400,195 250,145", "250,245 400,195",
            "250,115 400,165", "30,450 ",
        }, Frame());
    }

    [Fact]
    public void KeyATurnsLeftOncePerPressAndCounts() {
        Press(Keys.A);
        Assert.Equal("103,66 247,16 397,64 253,114 | 400,165 | 1", State());
        Press(Keys.A);
        Assert.Equal("106,67 244,17 394,63 256,113 | 400,165 | 2", State());
    }

    [Fact]
    public void KeyATurnsByTheCountersBand() {
        for (var i = 0; i < 50; i++) Press(Keys.A);
        Assert.Equal("250,115 100,65 250,15 400,65 | 400,165 | 50", State());
        Press(Keys.A);
        Assert.Equal("253,114 103,66 247,16 397,64 | 400,165 | 51", State());
        for (var i = 51; i < 101; i++) Press(Keys.A);
        Assert.Equal("400,65 250,115 100,65 250,15 | 400,165 | 101", State());
    }

    [Fact]
    public void KeyDRotatesOnceThenStepsAndOtherKeysDoNothing() {
        Press(Keys.X);
        Assert.Equal("100,65 250,15 400,65 250,115 | 400,165 | ", State());
        Press(Keys.D);
        Assert.Equal("250,115 100,65 250,15 400,65 | 400,115 | ", State());
        Press(Keys.D);
        Assert.Equal("247,114 103,64 253,16 397,66 | 398.5,90.5 | ", State());
    }

    // Hands the key to the window as its own key-down message, on the window's thread.
    private static void Press(Keys key) => GraphicsWindow.Run(() => {
        var message = Message.Create(GraphicsWindow.Form.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        GraphicsWindow.Form.WindowTarget.OnMessage(ref message);
    });

    // The top corners A to D, the extra point and the counter, as the next frame paints them.
    private static string State() {
        var frame = NextFrame();
        return string.Join(" ", frame.Take(4).Select(line => line.Split(' ')[0]))
            + " | " + frame[12].Split(' ')[1] + " | " + frame[13].Split(' ')[1];
    }

    private static string[] NextFrame() {
        GraphicsWindow.Run(GraphicsWindow.Frame.Clear);
        string[] frame = null;
        WaitFor(() => (frame = Frame()).Length == 14);
        return frame;
    }

    // Each shape the window paints: a line's two ends, or a text's place and text.
    private static string[] Frame() {
        string[] frame = null;
        GraphicsWindow.Run(() => frame = GraphicsWindow.Frame.Select(shape =>
            string.Join(" ", shape.Points.Select(point => FormattableString.Invariant($"{point.X},{point.Y}"))) +
            (shape.Text == null ? "" : " " + shape.Text)).ToArray());
        return frame;
    }

    private static void WaitFor(Func<bool> condition) =>
        Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(10)), "timed out");
}
