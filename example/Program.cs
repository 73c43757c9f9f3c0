// The start: opens SampleScene, reads one command a line from standard input and prints what a
// player would see after each.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

SampleScene.Open();
string line;
while ((line = Console.ReadLine()) != null)
{
    // The two padding words keep word[1] and word[2] in range for any line, so "frames" alone
    // becomes frames _ _ and fails to parse into the help text instead of throwing, and an empty
    // line gives _ _ and the help too.
    var word = (line + " _ _").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var scene = SampleScene.Current;
    var command = line.Trim();
    if (word[0] == "frames" && int.TryParse(word[1], out var frames)) SampleScene.Run(frames);
    else if (word[0] == "drag" && float.TryParse(word[1], out var dx) && float.TryParse(word[2], out var dy)) SampleScene.Drag(dx, dy);
    else if (command == "click go") scene.ClickGo();
    else if (command == "click restart") scene.ClickRestart();
    else if (command == "offline") Application.internetReachability = NetworkReachability.NotReachable;
    else if (command == "online") Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    else
    {
        Console.WriteLine("commands: frames N | drag DX DY | click go | click restart | offline | online");
        continue;
    }
    Status();
}

static void Status()
{
    // Read again here rather than taken from the loop, because a click on restart rebuilds the
    // scene at the end of its frame and replaces Current.
    var scene = SampleScene.Current;
    string Shown(GameObject button) => button.activeInHierarchy ? " " + button.name : "";
    Console.WriteLine($"frame {Engine.frame} | score {scene.Score.text} retry {scene.Retries.text} ready '{scene.Ready.text}'"
        + $" | panes {scene.Manager.remainGlass} shards {Engine.Find<brokenGlass>().Count}"
        + $" | ball {scene.Ball.transform.position} paddle {scene.Paddle.transform.position} shadow {scene.Shadow.transform.position}"
        + $" | shown:{Shown(scene.Go)}{Shown(scene.Restart)}{Shown(scene.Panel)} | sounds: {string.Join(" ", AudioSource.played)}"
        + $" | ads: {BannerView.loaded} banners, {InterstitialAd.loaded} interstitials loaded, {InterstitialAd.shown} shown");
    // The list is static and only grows, so clearing it here leaves each status line with the
    // sounds of one command's frames.
    AudioSource.played.Clear();
}
