/*
 * Checks two TextMeshPro input validators and the run-time label: the digit validator takes a
 * digit and moves the caret, the phone validator lays ten typed digits out as (xxx) xxx-xxxx, each
 * answers other characters with the null character, and Times writes movement.TimeCount into the
 * text beside it after one frame.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class BuildTests : World
{
    [Fact]
    public void DigitValidatorTakesDigitsOnly()
    {
        string text = "12";
        int pos = 2;
        TMP_InputValidator digits = new TMP_DigitValidator();
        Assert.Equal('7', digits.Validate(ref text, ref pos, '7'));
        Assert.Equal(3, pos);
        // A rejected letter leaves text and pos as the accepted '7' left them.
        Assert.Equal((char)0, digits.Validate(ref text, ref pos, 'a'));
        Assert.Equal(("127", 3), (text, pos));
    }

    [Fact]
    public void PhoneNumberValidatorFormatsTypedDigits()
    {
        string text = "";
        int pos = 0;
        TMP_InputValidator phone = new TMP_PhoneNumberValidator();
        foreach (char ch in "5551234567")
        {
            Assert.Equal(ch, phone.Validate(ref text, ref pos, ch));
        }
        Assert.Equal("(555) 123-4567", text);
        Assert.Equal((char)0, phone.Validate(ref text, ref pos, 'x'));
        Assert.Equal("(555) 123-4567", text);
    }

    [Fact]
    public void TimerTextShowsTheRunTime()
    {
        GameObject timer = new GameObject("Timer");
        TextMeshProUGUI text = timer.AddComponent<TextMeshProUGUI>();
        timer.AddComponent<Times>();
        movement.TimeCount = 12;
        Engine.Step();
        Assert.Equal("Time:12s", text.text);
    }
}
