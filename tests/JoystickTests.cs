/*
 * Checks the joystick components in the Joystick scene through touch, drag and release commands.
 * It reads the input they report and where the handle and background sit. It also checks how the
 * Variable stick takes on the fixed, floating or dynamic behaviour set in its inspector. The last
 * test follows that input through to the velocity of the Ball rigidbody.
 */
using UnityEngine;
using Xunit;

public class JoystickTests : Play
{
    /// <summary>
    /// Reads the x of the stick's background, named by appending Background, to show whether it
    /// moved with the touch.
    /// </summary>
    static float BackgroundX(string stick)
    {
        return Get<RectTransform>(stick + "Background").anchoredPosition.x;
    }

    [Fact]
    public void APressOrDragGivesTheInputClampedToTheUnitCircleAndReleaseClearsIt()
    {
        Game.Do("load Joystick");
        Joystick stick = Get<Joystick>("Fixed");
        Game.Do("touch Fixed 250 150");
        Assert.Equal(0.5f, stick.Horizontal, 3);
        Assert.Equal(-0.5f, stick.Vertical, 3);
        // A far touch is clamped to the unit circle, so the diagonal gives 1/√2, about 0.7071, on
        // each axis. The handle moves 100 units per unit of input: 0.7071 × 100 = 70.71.
        Game.Do("touch Fixed 500 500");
        Assert.Equal(0.7071f, stick.Horizontal, 3);
        Assert.Equal(0.7071f, stick.Vertical, 3);
        Assert.Equal(70.71f, Get<RectTransform>("FixedHandle").anchoredPosition.y, 1);
        // Release zeroes the input and the handle, while a fixed stick keeps its background shown.
        Game.Do("release Fixed");
        Assert.Equal(0f, stick.Horizontal);
        Assert.Equal(0f, Get<RectTransform>("FixedHandle").anchoredPosition.y);
        Assert.True(Active("FixedBackground"));
    }

    [Theory]
    [InlineData(AxisOptions.Horizontal, 1f, 0f)]
    [InlineData(AxisOptions.Vertical, 0f, 0.5f)]
    public void AxisOptionsLeaveOutTheOtherAxis(AxisOptions axes, float horizontal, float vertical)
    {
        Game.Do("load Joystick");
        Joystick stick = Get<Joystick>("Fixed");
        // With one axis chosen, the other reads 0. The same touch gives 1 horizontally but only
        // 0.5 vertically.
        Game.Inspector(stick, "axisOptions", axes);
        Game.Do("touch Fixed 400 250");
        Assert.Equal(horizontal, stick.Horizontal, 3);
        Assert.Equal(vertical, stick.Vertical, 3);
    }

    [Fact]
    public void AFloatingJoystickShowsWherePressedAndHidesOnRelease()
    {
        Game.Do("load Joystick");
        Assert.False(Active("FloatingBackground"));
        // The background appears under the press, at x 50 for a touch at 500. It stays there while
        // a drag to 800 saturates the input at 1.
        Game.Do("touch Floating 500 250");
        Assert.True(Active("FloatingBackground"));
        Assert.Equal(50f, BackgroundX("Floating"));
        Game.Do("touch Floating 800 250");
        Assert.Equal(1f, Get<Joystick>("Floating").Horizontal, 3);
        Assert.Equal(50f, BackgroundX("Floating"));
        Game.Do("release Floating");
        Assert.False(Active("FloatingBackground"));
        Assert.Equal(0f, Get<Joystick>("Floating").Horizontal);
    }

    [Fact]
    public void ADynamicJoystickFollowsADragPastItsThreshold()
    {
        Game.Do("load Joystick");
        // An 80-unit drag from 700 to 780 leaves the background at 0. Dragging on to 1000 moves it
        // to 200 while the input holds at 1.
        Game.Do("touch Dynamic 700 200");
        Game.Do("touch Dynamic 780 200");
        Assert.Equal(0f, BackgroundX("Dynamic"));
        Game.Do("touch Dynamic 1000 200");
        Assert.Equal(200f, BackgroundX("Dynamic"), 3);
        Assert.Equal(1f, Get<Joystick>("Dynamic").Horizontal, 3);
    }

    [Theory]
    [InlineData(JoystickType.Fixed, true, 0f)]
    [InlineData(JoystickType.Floating, false, 100f)]
    [InlineData(JoystickType.Dynamic, false, 200f)]
    public void AVariableJoystickActsAsItsType(JoystickType type, bool shownUnpressed, float backgroundX)
    {
        // The type is changed on the loaded scene, and one frame passes before the first check.
        // Each row gives whether the background shows unpressed and where it ends after a 200-unit
        // drag.
        Engine.Load("Joystick");
        Game.Inspector(Get<Joystick>("Variable"), "joystickType", type);
        Game.Do("wait 1");
        Assert.Equal(shownUnpressed, Active("VariableBackground"));
        Game.Do("touch Variable 1050 200");
        Game.Do("touch Variable 1250 200");
        Assert.True(Active("VariableBackground"));
        Assert.Equal(backgroundX, BackgroundX("Variable"), 3);
        Assert.Equal(1f, Get<Joystick>("Variable").Horizontal, 3);
        Game.Do("release Variable");
        Assert.Equal(shownUnpressed, Active("VariableBackground"));
    }

    [Fact]
    public void TheVariableJoystickPushesTheBallAlongXAndZ()
    {
        Game.Do("load Joystick");
        // The drag of 50 right and 50 down is expected to give the ball 0.55 on x and -0.55 on z,
        // with y untouched. The stick's vertical input drives z.
        Game.Do("touch Variable 950 200");
        Game.Do("touch Variable 1000 150");
        Game.Do("wait 10");
        Rigidbody ball = Get<Rigidbody>("Ball");
        Assert.Equal(0.55f, ball.velocity.x, 3);
        Assert.Equal(-0.55f, ball.velocity.z, 3);
        Assert.Equal(0f, ball.velocity.y);
        Assert.True(ball.transform.position.x > 0);
    }
}
