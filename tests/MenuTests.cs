/*
 * Tests the menu flow, title alignment, XML item parsing, unscaled time and the Boom log, mostly
 * by capturing console output through Host.Log and counting markers in it.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using UnityEngine;
using Xunit;

public class MenuTests
{
	private static int Interstitials(string log)
	{
		// Counts every occurrence of the marker in the captured text, so two ads in one action
		// would give 2.
		return Regex.Matches(log, "Interstitial").Count;
	}
	[Fact]
	public void MenuShowsInterstitialAndPlayLoadsLevel1()
	{
		Assert.Equal(1, MenuTests.Interstitials(Host.Log(() => Host.Load("Menu"))));
		Assert.Equal(1, MenuTests.Interstitials(Host.Log(() => Object.FindObjectOfType<Play>().PlayGame())));
		Engine.Frame(Program.Step);
		// The level change shows only after one more frame, and index 1 is Level1.
		Assert.Equal(1, Application.loadedLevel);
	}
	[Fact]
	public void TitleAlignsToViewAreaWithScaledPadding()
	{
		Host.Load("Menu");
		MUIComponent title = Object.FindObjectOfType<MUIComponent>();
		Assert.Equal(400f, title.x);
		Assert.Equal(450f, title.y);
		MApplication.instance.scaleFactor = 2f;
		title.setAligment(MUIComponent.AligmentType.BOTTOM_LEFT, new Vector2(10f, 5f));
		// With scaleFactor 2 and padding (10, 5), bottom-left placement gives (120, 40).
		Assert.Equal(120f, title.x);
		Assert.Equal(40f, title.y);
		title.setAligment(MUIComponent.AligmentType.RIGHT);
		Assert.Equal(700f, title.x);
		Assert.Equal(40f, title.y);
		// NONE keeps the last position even when a padding is passed.
		title.setAligment(MUIComponent.AligmentType.NONE, new Vector2(10f, 5f));
		Assert.Equal(700f, title.x);
		Assert.Equal(40f, title.y);
	}
	[Fact]
	public void ItemInfoReadsAttributesAndMissingOnesAsZero()
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml("<item x=\"3\" y=\"-4\" level=\"2\" rows=\"5\"/>");
		ItemInfo item = new ItemInfo(xml);
		// cols is missing from the XML and reads as 0.
		Assert.Equal(new[] { 3, -4, 2, 5, 0 }, new[] { item.x, item.y, item.level, item.rows, item.cols });
		Directory.CreateDirectory("Resources");
		// The string constructor reads Resources/<name>.xml, here Resources/item.xml.
		File.WriteAllText("Resources/item.xml", "<item cols=\"6\"/>");
		Assert.Equal(6, new ItemInfo("item").cols);
	}
	[Fact]
	public void RealTimeRunsWhateverTimeScale()
	{
		float start = TimeHelper.realtimeSinceStartup;
		Time.timeScale = 0f;
		Thread.Sleep(100);
		// Real time still advances while timeScale is 0, and the 5-second upper bound only allows
		// for a slow machine.
		Assert.InRange(TimeHelper.realtimeSinceStartup - start, 0.09f, 5f);
	}
	[Fact]
	public void BangLogsDetach()
	{
		Assert.Contains("DETACH", Host.Log(() => new GameObject("Boom").AddComponent<Boom>().Bang()));
	}
}
