using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// Each test opens SampleScene through the example's builder, plays its first frame, then drives it.
public class GameTests
{
    readonly SampleScene scene;
    /// <summary>
    /// Field initialisers run before the constructor body, so these are the counts before this
    /// test's scene opens and plays its first frame.
    /// </summary>
    readonly int banners = BannerView.loaded, interstitials = InterstitialAd.loaded;
    GameManager Manager => scene.Manager;

    public GameTests()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        UnityEngine.Random.InitState(1);
        AudioSource.played.Clear();
        scene = SampleScene.Open();
        SampleScene.Run(1);
    }

    // Launches the ball into the lowest pane of the corner cell (5, 3) and plays that frame.
    glassControl HitPane()
    {
        var pane = Engine.Find<glass>().Single(g => g.transform.position.x == 5 && g.transform.position.y == 15.5f && g.transform.position.z == 3);
        scene.ClickGo();
        scene.Ball.transform.position = pane.transform.position;
        SampleScene.Run(1);
        return pane.glassControlObj.GetComponent<glassControl>();
    }

    // Launches the ball (when GO is shown) just above the miss line, away from the paddle.
    void Miss()
    {
        scene.ClickGo();
        // At x = 4 the ball is clear of the paddle, which spans x -1 to 1, and sits just above the
        // y of -3 at which it is expected to lock.
        scene.Ball.transform.position = new Vector3(4, -2.9f, 0);
        SampleScene.Run(1);
    }

    static string At(float x, float y, float z) => new Vector3(x, y, z).ToString();

    [Fact]
    public void StartLaysTheFirstFullSetAndLoadsTheAd()
    {
        Assert.True(Manager.dead);
        Assert.Equal(96, Manager.remainGlass);
        Assert.Equal(96, Engine.Find<glass>().Count);
        Assert.Equal(interstitials + 2, InterstitialAd.loaded);
        Assert.False(scene.Restart.activeSelf);
    }

    [Fact]
    public void GoLaunchesTheBallAndSpendsARetry()
    {
        scene.ClickGo();
        Assert.False(scene.Go.activeSelf);
        Assert.False(Manager.dead);
        Assert.Equal(2, Manager.retry);
        SampleScene.Run(1);
        var ball = scene.Ball.transform.position;
        Assert.True(ball.y < 13.25f && ball.x > 0 && ball.z > 0);
    }

    [Fact]
    public void PaddleFollowsADrag()
    {
        SampleScene.Drag(40, 20);
        // Expects 20 pixels per unit: dx 40 moves x by 2 and dy 20 moves z by 1, with y unchanged.
        Assert.Equal(At(2, -1.75f, 1), scene.Paddle.transform.position.ToString());
    }

    [Fact]
    public void PaddleStaysInsideTheWallsAndIgnoresInputOffline()
    {
        SampleScene.Drag(400, -400);
        // A drag of 400 asks for 20 units and one of -800 for 40, far past the limits; the inner
        // wall faces at x ±6 and z ±4, less the paddle's half width of 1, give ±5 and ±3.
        Assert.Equal(At(5, -1.75f, -3), scene.Paddle.transform.position.ToString());
        SampleScene.Drag(-800, 800);
        Assert.Equal(At(-5, -1.75f, 3), scene.Paddle.transform.position.ToString());
        Application.internetReachability = NetworkReachability.NotReachable;
        SampleScene.Drag(40, -40);
        Assert.Equal(At(-5, -1.75f, 3), scene.Paddle.transform.position.ToString());
    }

    [Fact]
    public void BallBouncesOffThePaddleWithALift()
    {
        scene.ClickGo();
        scene.Ball.transform.position = Vector3.zero;
        var body = scene.Ball.GetComponent<Rigidbody>();
        var fall = body.velocity.y;
        // Keeps the vertical velocity from before each frame and stops on the frame that plays
        // wallhit, so fall is the speed going into the bounce.
        for (int i = 0; i < 20 && !AudioSource.played.Contains("wallhit"); i++)
        {
            fall = body.velocity.y;
            SampleScene.Run(1);
        }
        // That frame's Step adds gravity, 9.81 × 0.02 = 0.1962, before reversing, and 0.2 more is
        // expected on top: a fall of -1 gives 1.1962 + 0.2 = 1.3962.
        Assert.Equal(-(fall - 9.81f * Time.deltaTime) + 0.2f, body.velocity.y, 3);
    }

    [Fact]
    public void BallBreaksAPaneForFiftyPoints()
    {
        var control = HitPane();
        Assert.Equal(3, Engine.Find<brokenGlass>().Count);
        Assert.Equal(50, Manager.breakPoint);
        Assert.Equal(95, Manager.remainGlass);
        Assert.Equal(95, Engine.Find<glass>().Count);
        Assert.Contains("hit", AudioSource.played);
        SampleScene.Run(70);
        Assert.Contains(control.gameObject, Engine.objects);
        SampleScene.Run(10);
        Assert.DoesNotContain(control.gameObject, Engine.objects);
    }

    [Fact]
    public void ShardsScatterFadeAndGo()
    {
        HitPane();
        var shards = Engine.Find<brokenGlass>();
        SampleScene.Run(3);
        Assert.All(shards, shard => Assert.True(shard.GetComponent<Renderer>().material.color.a < 1));
        // Three distinct materials show that Instantiate gave each shard its own, so fading one
        // leaves the others as they are.
        Assert.Equal(3, shards.Select(shard => shard.GetComponent<Renderer>().material).Distinct().Count());
        Assert.Equal(3, shards.Select(shard => shard.transform.position.ToString()).Distinct().Count());
        SampleScene.Run(27);
        Assert.Empty(Engine.Find<brokenGlass>());
    }

    [Fact]
    public void ClearedSetGivesABonusAndFillsOnlyTheDrawnCells()
    {
        UnityEngine.Random.InitState(7);
        // Replays the draws the test expects the refill to make: of six draws from 1 to 9, a
        // result of 6 or more fills a cell, and cell n maps to x = 5 - n/2×2, z = 3 - n%2×2, so
        // cells 0 to 5 are (5,3), (5,1), (3,3), (3,1), (1,3), (1,1).
        var cells = Enumerable.Range(0, 6).Where(cell => UnityEngine.Random.Range(1, 10) >= 6).Select(cell => (5 - cell / 2 * 2, 3 - cell % 2 * 2)).ToList();
        var before = Engine.Find<glass>();
        UnityEngine.Random.InitState(7);
        Manager.remainGlass = 0;
        SampleScene.Run(1);
        var added = Engine.Find<glass>().Except(before).Select(pane => pane.transform.position).ToList();
        Assert.Equal(200, Manager.breakPoint);
        Assert.Equal(cells.Count * 16, Manager.remainGlass);
        Assert.Equal(cells.Count * 16, added.Count);
        Assert.Equal(cells.OrderBy(cell => cell), added.Where(p => p.x > 0 && p.z > 0).Select(p => ((int)p.x, (int)p.z)).Distinct().OrderBy(cell => cell));
    }

    [Fact]
    public void FiveThousandPointsBuyARetry()
    {
        // GO spends one retry, 3 to 2, and the pane's 50 points take 4950 to 5000, which buys it
        // back to 3 and resets the counter.
        Manager.breakPointup = 4950;
        HitPane();
        Assert.Equal(3, Manager.retry);
        Assert.Equal(0, Manager.breakPointup);
        Assert.Contains("restup", AudioSource.played);
    }

    [Fact]
    public void RetriesCapAtNineWithThePointsStillSpent()
    {
        Manager.retry = 10;
        // GO takes retry from 10 to 9; 9950 + 50 = 10000 buys one, yet the test expects the count
        // held at 9 and the counter still lowered by 5000.
        Manager.breakPointup = 9950;
        HitPane();
        Assert.Equal(9, Manager.retry);
        Assert.Equal(5000, Manager.breakPointup);
    }

    [Fact]
    public void MissLocksTheBallAndBringsGoBack()
    {
        Miss();
        Assert.True(Manager.dead);
        Assert.Contains("die", AudioSource.played);
        Assert.Equal(-3f, scene.Ball.transform.position.y);
        Assert.True(scene.Go.activeSelf);
    }

    [Fact]
    public void MissFiresOncePerFallAndTheNextLaunchUnlocks()
    {
        Miss();
        SampleScene.Run(20);
        Assert.Single(AudioSource.played, "die");
        scene.ClickGo();
        Assert.False(scene.Ball.BallLock);
        Assert.True(scene.Ball.transform.position.y > 13);
    }

    [Fact]
    public void LastMissShowsTheAdAndRestartAndNoGoOrReady()
    {
        Manager.retry = 1;
        var shown = InterstitialAd.shown;
        Miss();
        SampleScene.Run(13);
        Assert.Equal(shown + 1, InterstitialAd.shown);
        Assert.True(scene.Restart.activeSelf);
        Assert.False(scene.Go.activeSelf);
        Assert.Equal("", scene.Ready.text);
    }

    [Fact]
    public void RestartBuildsTheSceneAgain()
    {
        var banners = BannerView.loaded;
        Manager.retry = 1;
        HitPane();
        Miss();
        scene.ClickRestart();
        // The click frame ends with the rebuild, and these two frames start the new scene's
        // scripts; scene still holds the old objects while Current holds the new ones.
        SampleScene.Run(2);
        var again = SampleScene.Current;
        Assert.NotSame(scene, again);
        Assert.Equal("0", again.Score.text);
        Assert.Equal("3", again.Retries.text);
        Assert.Equal(96, Engine.Find<glass>().Count);
        Assert.False(again.Restart.activeSelf);
        Assert.Equal(banners, BannerView.loaded);
    }

    [Fact]
    public void HudShowsScoreRetriesAndBlinksReady()
    {
        SampleScene.Run(12);
        Assert.Equal("READY", scene.Ready.text);
        SampleScene.Run(13);
        Assert.Equal("", scene.Ready.text);
        SampleScene.Run(13);
        Assert.Equal("READY", scene.Ready.text);
        Manager.breakPoint = 1000;
        HitPane();
        // HitPane's GO click takes READY away and spends a retry, 3 to 2, while the pane adds 50
        // to the 1000 set here.
        Assert.Equal("", scene.Ready.text);
        Assert.Equal("1050", scene.Score.text);
        Assert.Equal("2", scene.Retries.text);
    }

    [Fact]
    public void ShadowFollowsTheBall()
    {
        scene.ClickGo();
        SampleScene.Run(5);
        var ball = scene.Ball.transform.position;
        Assert.Equal(At(ball.x, -1.5f, ball.z), scene.Shadow.transform.position.ToString());
        Miss();
        Assert.Equal(At(scene.Ball.BallLockx, -1.5f, scene.Ball.BallLocky), scene.Shadow.transform.position.ToString());
    }

    [Fact]
    public void OfflineShowsThePanelAndReinitialisesAds()
    {
        var banners = BannerView.loaded;
        var loaded = InterstitialAd.loaded;
        Application.internetReachability = NetworkReachability.NotReachable;
        SampleScene.Run(2);
        Assert.True(scene.Panel.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        SampleScene.Run(1);
        Assert.False(scene.Panel.activeSelf);
        Assert.Equal(banners, BannerView.loaded);
        Assert.Equal(loaded + 1, InterstitialAd.loaded);
    }

    [Fact]
    public void FailedLoadOfflineDestroysTheOldAd()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        // Offline the load calls back with an error at once, so the show that follows has nothing
        // to show.
        Manager.ADS.loadInterstitialAd();
        var shown = InterstitialAd.shown;
        Manager.ADS.showInterstitialAd();
        Assert.Equal(shown, InterstitialAd.shown);
    }

    [Fact]
    public void AdsLoadBannersAndReloadTheInterstitialAfterItCloses()
    {
        Assert.Equal(banners + 3, BannerView.loaded);
        var loaded = InterstitialAd.loaded;
        var shown = InterstitialAd.shown;
        Manager.ADS.showInterstitialAd();
        Manager.ADS.showInterstitialAd();
        Assert.Equal(shown + 2, InterstitialAd.shown);
        Assert.Equal(loaded + 2, InterstitialAd.loaded);
    }
}
