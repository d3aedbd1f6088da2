/*
 * Checks Controller through the scene objects that Program.Load builds. xUnit creates a new
 * instance for each test, so every test gets its own Controller. The constructor redirects Console
 * output to a StringWriter so that ad and URL messages can be asserted. The stub's scene list is
 * static and inserts new objects first, so Label and PanelOpen find this instance's objects rather
 * than those left by earlier tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControllerTests
{
    private readonly Controller controller = Program.Load();
    private readonly StringWriter output = new StringWriter();

    public ControllerTests() { Console.SetOut(output); }

    private static string Label(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    private static bool PanelOpen() { return GameObject.Find("RatePanel").GetComponent<Animator>().GetBool("Bool"); }

    [Fact]
    public void StartListsTheFourGroups()
    {
        // The four groups hold 26 + 26 + 10 + 22 = 84 characters, and the starting length is 8,
        // which gives 84^8.
        Assert.Equal("abcdefghijklmnopqrstuvwxyz\nABCDEFGHIJKLMNOPQRSTUVWXYZ\n0123456789\n!?'.,;:-_=()\"§$%&/*+`´\n", Label("Charset"));
        Assert.Equal(Math.Pow(84, 8) + " Possibilities", Label("Possibilities"));
    }

    [Fact]
    public void CheckboxDropsAGroupAndBringsItBack()
    {
        controller.ChangeCheckbox(2);
        Assert.DoesNotContain("0123456789", Label("Charset"));
        // Unchecking the digits group removes 10 characters: 84 - 10 = 74.
        Assert.Equal(Math.Pow(74, 8) + " Possibilities", Label("Possibilities"));
        controller.ChangeCheckbox(2);
        Assert.Equal(Math.Pow(84, 8) + " Possibilities", Label("Possibilities"));
    }

    [Fact]
    public void LengthStepsAndStopsAtBothEnds()
    {
        controller.ChangeLength(4);
        // A step of 4 from the starting 8 gives 12. The steps of -100 and +100 below show the
        // length is clamped to the range 1 to 64.
        Assert.Equal("Length: 12", Label("Length"));
        Assert.Equal(Math.Pow(84, 12) + " Possibilities", Label("Possibilities"));
        controller.ChangeLength(-100);
        Assert.Equal("Length: 1", Label("Length"));
        controller.ChangeLength(100);
        Assert.Equal("Length: 64", Label("Length"));
    }

    [Fact]
    public void GenerateDrawsTheSetLengthFromTheCheckedGroups()
    {
        controller.ChangeLength(4);
        controller.ChangeCheckbox(0);
        controller.ChangeCheckbox(1);
        controller.ChangeCheckbox(3);
        controller.Generate();
        // With groups 0, 1 and 3 unchecked only the digits remain, so the result is 12 digits.
        // Unchecking digits too leaves no group, and the result becomes empty.
        Assert.Matches("^[0-9]{12}$", Label("Result"));
        controller.ChangeCheckbox(2);
        controller.Generate();
        Assert.Equal("", Label("Result"));
    }

    [Fact]
    public void FirstGenerateOpensThePanelAndTheFifthShowsAnAd()
    {
        controller.Generate();
        Assert.True(PanelOpen());
        controller.ClosePanel();
        Assert.False(PanelOpen());
        for (int i = 0; i < 3; i++)
        {
            controller.Generate();
        }
        // After the first generate, three more make four in total with nothing printed. The fifth
        // generate prints the stub ad line.
        Assert.Equal("", output.ToString());
        controller.Generate();
        Assert.Contains("An ad was shown", output.ToString());
    }

    [Fact]
    public void RateAppOpensTheStorePageAndClosesThePanel()
    {
        Application.bundleIdentifier = "com.example.test";
        controller.Generate();
        controller.RateApp();
        // The link is built from the bundleIdentifier set at the start of this test.
        Assert.Equal("Opening http://play.google.com/store/apps/details?id=com.example.test\n", output.ToString());
        Assert.False(PanelOpen());
    }
}
