using System.Linq;
using UnityEngine;
using Xunit;

// The scripts in src/ driven as the example host joins them. The engine's statics are shared, so all the
// tests stand in this one class, which xunit runs one test at a time, each from empty PlayerPrefs.
public class GameTests
{
	/// <summary>
	/// One host per test. xunit builds a new instance for each test, so scenes and objects never
	/// carry over between tests.
	/// </summary>
	Host host = new Host();

	public GameTests()
	{
		// The statics below outlive a test, so each one is set back here. Otherwise a page, level
		// or paused time scale from one test would leak into the next.
		PlayerPrefs.UseFile(null);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.quitRequested = false;
		Screen.width = 800;
		Screen.height = 480;
		Time.timeScale = 1;
		arrow.portion_no = 0;
		levelno.level_no = 0;
	}

	void Run(params string[] commands)
	{
		foreach (var c in commands) host.Run(c);
	}

	/// <summary>
	/// First throws when no object has the name, so a misspelt name fails the test rather than
	/// passing quietly.
	/// </summary>
	GameObject Find(string name) { return host.objects.First(o => o.name == name); }
	bool Shown(string name) { return Find(name).activeSelf; }
	string Texture(string name) { return Find(name).GetComponent<GUITexture>().texture.name; }
	string Text(string name) { return Find(name).GetComponent<GUIText>().text; }
	float Angle(string name) { return Find(name).transform.eulerAngles.y; }
	int Sounds(string name) { return Find(name).GetComponent<AudioSource>().played; }

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn()
	{
		Run("load mainmenu");
		Assert.Equal("sound on", Texture("Sound"));
		Run("click Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound off", Texture("Sound"));
		Run("click Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound on", Texture("Sound"));
		// Two clicks play one sound: only the click that turns sound back on is heard.
		Assert.Equal(1, Sounds("Sound"));
	}

	[Fact]
	public void SoundClickOnTouchDownOnlyWhileOff()
	{
		Run("platform android", "load mainmenu", "touch Sound");
		Assert.Equal(0, Sounds("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Run("touch Sound");
		Assert.Equal(1, Sounds("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void ArrowsBrowseTheCars()
	{
		Run("load shop");
		Assert.False(Shown("Back"));
		Assert.True(Shown("Play"));
		Run("click Next");
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar"));
		Assert.Equal("car 1", Find("Next").GetComponent<arrow_cars>().car_material.mainTexture.name);
		Assert.True(Shown("Lock") && Shown("Buy") && Shown("Price") && !Shown("Play"));
		Assert.Equal("price 1", Texture("Price"));
		Assert.True(Shown("Back"));
		Run("click Back");
		Assert.Equal(0, PlayerPrefs.GetInt("currentcar"));
		Assert.True(!Shown("Lock") && !Shown("Buy") && !Shown("Price") && Shown("Play"));
	}

	[Fact]
	public void CarArrowsStopAtTheEnds()
	{
		Run("load shop", "click Next", "click Next");
		Assert.False(Shown("Next"));
		Find("Next").GetComponent<arrow_cars>().ActionUp();
		// Next is hidden at the last car, so its handler is called directly. The index must stay
		// at 2, the third and last car.
		Assert.Equal(2, arrow_cars.portion_no);
		Assert.Equal(2, PlayerPrefs.GetInt("currentcar"));
		Run("click Back", "click Back");
		Assert.False(Shown("Back"));
		Find("Back").GetComponent<arrow_cars>().ActionUp();
		Assert.Equal(0, arrow_cars.portion_no);
	}

	[Fact]
	public void BuyingACarWithEnoughMoney()
	{
		PlayerPrefs.SetInt("totolprice", 5000);
		Run("load shop", "click Next", "click Buy");
		// 5000 − 3000 = 2000, so car 1 costs 3000, and 2999 below is one short of it.
		Assert.Equal(2000, PlayerPrefs.GetInt("totolprice"));
		Assert.Equal("2000", Text("Total"));
		Assert.Equal(1, PlayerPrefs.GetInt("is_car_buyed1"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar"));
		Assert.True(!Shown("Buy") && !Shown("Lock") && !Shown("Price") && Shown("Play"));
		Run("click Next", "click Back");
		Assert.True(Shown("Play") && !Shown("Buy"));
	}

	[Fact]
	public void BuyingWithTooLittleMoneySavesNothing()
	{
		PlayerPrefs.SetInt("totolprice", 2999);
		Run("load shop", "click Next", "click Buy");
		Assert.Equal(2999, PlayerPrefs.GetInt("totolprice"));
		Assert.Equal("2999", Text("Total"));
		Assert.Equal(0, PlayerPrefs.GetInt("is_car_buyed1"));
		Assert.True(Shown("Buy") && Shown("Lock") && Shown("Price") && !Shown("Play"));
	}

	[Fact]
	public void PagingTheLevels()
	{
		PlayerPrefs.SetInt("Total_unlock_levels", 40);
		PlayerPrefs.SetInt("LevelStars33", 3);
		// Next is ignored until the opening slide ends, hence the wait.
		Run("load levels", "wait 2", "click Next", "click Next");
		Assert.Equal("page 2", Texture("Page"));
		// Pages hold 16 levels: page 2 starts at 33, and slot 9 is level 41. That is one past the
		// 40 unlocked, so it is locked and slot 8 (level 40) is not.
		Assert.Equal("33", Text("Number 1"));
		Assert.Equal("3 stars", Texture("Stars 1"));
		Assert.Equal("", Text("Number 9"));
		Assert.True(Shown("Lock 9") && !Shown("Number 9") && !Shown("Lock 8"));
		Run("click Next", "click Next", "click Next");
		Assert.Equal(4, arrow.portion_no);
		// Five Backs from page 4 also show that the page index stops at 0.
		for (int i = 0; i < 5; i++) Run("click Back");
		Assert.Equal(0, arrow.portion_no);
		Assert.Equal("page 0", Texture("Page"));
	}

	[Fact]
	public void FirstRunUnlocksOneLevelAndTheSlideIgnoresTaps()
	{
		Run("load levels");
		Assert.Equal(1, PlayerPrefs.GetInt("Total_unlock_levels"));
		Assert.True(Shown("Number 1") && !Shown("Lock 1") && Shown("Lock 2") && !Shown("Number 2"));
		Run("click Next");
		Assert.Equal(0, arrow.portion_no);
		Assert.Equal("2", Text("Number 2"));
		Run("wait 2");
		// During the slide the locked slot still shows its number. Once the slide ends, the number
		// is cleared.
		Assert.Equal("", Text("Number 2"));
		Assert.Equal(Animation_status.idle, Find("Next").GetComponent<arrow>().animation_Status);
		Run("click Next");
		Assert.Equal(1, arrow.portion_no);
	}

	[Fact]
	public void LevelButtonStartsAnUnlockedLevel()
	{
		Run("load levels", "click Level 1");
		Assert.Equal("final 26", host.scene);
		Assert.Equal(1, Find("Next").GetComponent<PauseButton>().Level_no);
	}

	[Fact]
	public void LevelNumberFollowsThePageAndLockedLevelsLoadNothing()
	{
		Run("load levels", "click Level 2");
		Assert.Equal("levels", host.scene);
		Assert.False(Shown("Loading"));
		PlayerPrefs.SetInt("Total_unlock_levels", 19);
		Run("load levels", "wait 2", "click Next", "click Level 3");
		Assert.Equal("final 26", host.scene);
		// Page 1, slot 3 is 16 + 3 = 19.
		Assert.Equal(19, levelno.level_no);
	}

	[Fact]
	public void PauseButtons()
	{
		levelno.level_no = 7;
		Run("load final 26", "click Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseWindow") && !Shown("PlayWindow"));
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(!Shown("PauseWindow") && Shown("PlayWindow"));
		Run("click Pause", "click Replay");
		Assert.Equal("Level 9", host.scene);
		Assert.Equal(1, Time.timeScale);
		Run("click Pause", "click Mainmenu");
		Assert.Equal("mainmenu", host.scene);
		Assert.Equal(1, Time.timeScale);
		Run("load final 26", "click Next");
		// Next after level 7 raises the unlocked count to 8. Below, a count already at 20 is not
		// lowered.
		Assert.Equal(8, PlayerPrefs.GetInt("Total_unlock_levels"));
		Assert.Equal("mainmenu", host.scene);
		PlayerPrefs.SetInt("Total_unlock_levels", 20);
		Run("load final 26", "click Next");
		Assert.Equal(20, PlayerPrefs.GetInt("Total_unlock_levels"));
	}

	[Fact]
	public void AndroidTakesTouchesNotMouseReleases()
	{
		PlayerPrefs.SetInt("totolprice", 5000);
		Run("platform android", "load mainmenu", "click Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// On Android a mouse click on Next is ignored, and touching Lock moves no car.
		Run("load shop", "click Next", "touch Lock");
		Assert.Equal(0, arrow_cars.portion_no);
		Run("touch Next", "click Buy");
		Assert.Equal(1, arrow_cars.portion_no);
		Assert.Equal(5000, PlayerPrefs.GetInt("totolprice"));
		Run("touch Buy");
		Assert.Equal(2000, PlayerPrefs.GetInt("totolprice"));
		Run("load levels", "wait 2", "click Next");
		Assert.Equal(0, arrow.portion_no);
		Run("touch Next");
		Assert.Equal(1, arrow.portion_no);
		Run("load final 26", "click Pause");
		// On Android a mouse click does not pause; only a touch does.
		Assert.Equal(1, Time.timeScale);
		Run("touch Pause");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EscapeIsBackOnAndroidAndQuitsALevel()
	{
		// Escape does nothing off Android. On Android it returns to the main menu, and from a
		// level it quits.
		Run("load shop", "key escape");
		Assert.Equal("shop", host.scene);
		Run("platform android", "key escape");
		Assert.Equal("mainmenu", host.scene);
		Run("load levels", "key escape");
		Assert.Equal("mainmenu", host.scene);
		Run("load final 26", "key escape");
		Assert.True(host.quit);
	}

	[Fact]
	public void BarScalesToTheScreen()
	{
		Run("screen 1600 960", "load final 26");
		var bar = Find("Bar").GetComponent<GUITexture>().pixelInset;
		// At 1600 wide, x is an eighth (200) and width is three quarters (1200).
		Assert.Equal(new[] { 200f, 40, 1200, 40 }, new[] { bar.x, bar.y, bar.width, bar.height });
		Find("Bar").GetComponent<ResponsiveBar>().Percent = 50;
		Run("wait 0.02");
		// 50 percent of the 1200 full width is 600.
		Assert.Equal(600, Find("Bar").GetComponent<GUITexture>().pixelInset.width, 2);
	}

	[Fact]
	public void LevelCameraTurnsAndStopsWhilePaused()
	{
		Run("load final 26", "wait 1");
		// 358 is −2 degrees after one second. It holds while paused because the time scale is 0.
		Assert.Equal(358, Angle("Camera"), 2);
		Run("click Pause", "wait 1");
		Assert.Equal(358, Angle("Camera"), 2);
	}

	[Fact]
	public void ShowroomTurnsByItselfAndByDragging()
	{
		Run("load shop", "wait 1");
		Assert.Equal(30, Angle("Showroom"), 2);
		Run("drag 2");
		Assert.Equal(113.137, Angle("Showroom"), 2);
	}

	[Fact]
	public void ModelSpinsAboutTheWorldsAxis()
	{
		Run("load mainmenu", "wait 1");
		Assert.Equal(30, Angle("Model"), 2);
		// The tilt of 20 stays while y turns, so the spin is about the world's vertical axis.
		Assert.Equal(20, Find("Model").transform.eulerAngles.x, 2);
	}
}
