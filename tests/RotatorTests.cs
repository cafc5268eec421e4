using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using SteadyStarEngine;
using Xunit;

/// <summary>
/// The rotator device is one static unit, so every test that turns it stands in this class and
/// xunit runs them one after another. Each leaves it at rest.
/// </summary>
public unsafe class RotatorTests
{
    static void WaitWhileMoving(RotatorEngine engine)
    {
        Assert.True(SpinWait.SpinUntil(() => !engine.IsMoving(), 10000));
    }

    static void AssertAngle(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.05f, expected + 0.05f);
    }

    [Fact]
    public void RotatorEngineTurnsHaltsReversesZeroesAndHomesTheRotator()
    {
        LSIAOCom com = default;
        Module1.LSIAOCom_SetMaxAmplitude(&com, 180f);
        RotatorEngine engine = new RotatorEngine(&com);
        List<int> moved = new List<int>();
        List<int> halted = new List<int>();
        engine.RotatorMoved += moved.Add;
        engine.RotatorHalt += halted.Add;
        engine.Home();
        Assert.True(SpinWait.SpinUntil(() => engine.FindHomeStatus() == 2, 10000));

        engine.MoveAbsolut(90f);
        Assert.Equal(new[] { 2633 }, moved);
        AssertAngle(90f, engine.GetTargetPosition());
        Assert.True(engine.IsMoving());
        WaitWhileMoving(engine);
        AssertAngle(90f, engine.GetPosition());

        engine.Move(361f);
        Assert.Equal(new[] { 2633, 2633 }, moved);
        Assert.False(engine.IsMoving());
        AssertAngle(90f, engine.GetTargetPosition());

        // 270 degrees lies outside the 180 degree window, so the rotator turns down to -2632.
        engine.MoveAbsolut(270f);
        Assert.Equal(-2632, moved[2]);
        Thread.Sleep(200);
        engine.Halt();
        int stop = Assert.Single(halted);
        Assert.InRange(stop, -2631, 2632);
        Assert.False(engine.IsMoving());
        Assert.Equal(engine.GetPosition(), engine.GetTargetPosition());

        float angle = engine.GetPosition();
        engine.Reverse(true);
        AssertAngle((360f - angle) % 360f, engine.GetPosition());
        engine.Reverse(false);

        engine.RotSetZero(30f);
        AssertAngle(30f, engine.GetPosition());

        engine.Home();
        Assert.Equal(1, engine.FindHomeStatus());
        Assert.True(SpinWait.SpinUntil(() => engine.FindHomeStatus() == 2, 10000));
        Assert.False(engine.IsMoving());
    }

    [Fact]
    public void AngleAndStepRules()
    {
        LSIAOCom com = default;
        LSIAOCom* a = &com;

        // AngleToStep: 29.25 steps a degree, plus the stored offset (not the one passed in); an
        // exact .5 is rounded away from zero, on both signs; reverse mirrors the angle.
        Assert.Equal(293, Module1.LSIAOCom_AngleToStep(a, 10f, false, 999, 180f));
        Assert.Equal(295, Module1.LSIAOCom_AngleToStep(a, 10.1f, false, 0, 180f));
        Assert.Equal(10238, Module1.LSIAOCom_AngleToStep(a, 10f, true, 0, 180f));
        *((int*)a + 7) = -600;
        Assert.Equal(-308, Module1.LSIAOCom_AngleToStep(a, 10f, false, 0, 180f));
        Assert.Equal(-305, Module1.LSIAOCom_AngleToStep(a, 10.1f, false, 0, 180f));

        // StepToAngle wraps into [0, 360) before the mirror and folds a mirrored 360 to 0.
        AssertAngle(9.98f, Module1.LSIAOCom_StepToAngle(a, 292, 0, false));
        AssertAngle(9.98f, Module1.LSIAOCom_StepToAngle(a, 292 + 10530, 0, false));
        AssertAngle(350.02f, Module1.LSIAOCom_StepToAngle(a, -292, 0, false));
        AssertAngle(350.02f, Module1.LSIAOCom_StepToAngle(a, 892, 600, true));
        Assert.Equal(0f, Module1.LSIAOCom_StepToAngle(a, 0, 0, true));

        // NearestStep takes the twin one turn away when nearer, then keeps the window.
        Assert.Equal(-530, Module1.LSIAOCom_NearestStep(a, 10000, 0, 0, 180f));
        Assert.Equal(530, Module1.LSIAOCom_NearestStep(a, -10000, 0, 0, 180f));
        Assert.Equal(3000, Module1.LSIAOCom_NearestStep(a, 3000, 0, 0, 180f));
        Assert.Equal(-7530, Module1.LSIAOCom_NearestStep(a, 3000, 0, 0, 90f));
        Assert.Equal(5000, Module1.LSIAOCom_NearestStep(a, 5000, -5000, 0, 180f));

        // SetMaxAmplitude keeps the offset within amplitude x 29.25, one turn's shift a side.
        *((int*)a + 7) = 6000;
        Module1.LSIAOCom_SetMaxAmplitude(a, 180f);
        Assert.Equal(-4530, *((int*)a + 7));
        *((int*)a + 7) = -6000;
        Module1.LSIAOCom_SetMaxAmplitude(a, 180f);
        Assert.Equal(4530, *((int*)a + 7));
        *((int*)a + 7) = 20000;
        Module1.LSIAOCom_SetMaxAmplitude(a, 180f);
        Assert.Equal(9470, *((int*)a + 7));

        // SetHome adds the angle difference to the offset, with the same shifts.
        *((int*)a + 7) = 0;
        Module1.LSIAOCom_SetHome(a, (Module1.brm(a) + 160f) % 360f);
        Assert.Equal(-4680, *((int*)a + 7));
        *((int*)a + 7) = 0;
        Module1.LSIAOCom_SetHome(a, (Module1.brm(a) + 200f) % 360f);
        Assert.Equal(4680, *((int*)a + 7));
        *((int*)a + 7) = -8000;
        Module1.LSIAOCom_SetHome(a, (Module1.brm(a) + 350f) % 360f);
        Assert.Equal(2822, *((int*)a + 7));
    }

    [Fact]
    public void PipeClientsCommandTheRotator()
    {
        LSIAOCom com = default;
        RotatorEngine engine = new RotatorEngine(&com);
        BlockingCollection<string> events = new BlockingCollection<string>();
        engine.RotatorMoved += step => events.Add("Moved " + step);
        engine.RotatorHalt += step => events.Add("Halt " + step);
        engine.RotatorReverse += reversed => events.Add("Reverse " + reversed);
        engine.RotatorZero += step => events.Add("Zero " + step);
        engine.RotatorMaxAngle += angle => events.Add("MaxAngle " + angle);
        engine.RotatorSpeedChange += speed => events.Add("Speed " + speed);
        string pipeName = "aorotator-" + Guid.NewGuid().ToString("N");
        engine.Start(pipeName);
        NamedPipeClientStream client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
        client.Connect(5000);
        StreamWriter writer = new StreamWriter(client) { AutoFlush = true };
        Func<string, string> send = line =>
        {
            writer.WriteLine(line);
            string raised;
            return events.TryTake(out raised, 5000) ? raised : "no event";
        };

        // Without the 180 degree amplitude, 90 degrees would lie outside the window.
        Assert.Equal("MaxAngle 180", send("MaxAngle;180"));
        Assert.Equal("Moved 2633", send("MoveAbsolut;90"));
        AssertAngle(90f, engine.GetTargetPosition());
        WaitWhileMoving(engine);
        AssertAngle(90f, engine.GetPosition());

        Assert.Equal("Reverse True", send("Reverse;1"));
        AssertAngle(270f, engine.GetPosition());
        AssertAngle(270f, engine.GetTargetPosition());
        Assert.Equal("Zero 1316", send("Zero;45"));
        AssertAngle(45f, engine.GetPosition());

        // An unknown name raises nothing, so the next event is the speed's.
        Assert.Equal("Speed 300", send("Spin;5\nMotorSpeed;300"));
        Assert.Equal(300, engine.MotorSpeed);
        AssertAngle(45f, engine.GetPosition());
        Assert.False(engine.IsMoving());

        engine.Stop();
        Assert.Throws<TimeoutException>(() => new NamedPipeClientStream(".", pipeName).Connect(300));
    }
}
