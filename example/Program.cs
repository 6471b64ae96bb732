/*
 * Plays one scripted session against the scene that Scene.Build makes, and prints what a player
 * would see after each step. Show and ShowShop read the scene's texts, sprites and flags, and Play
 * advances engine time in slices with a printout after each slice. The script starts a game, drags
 * the shield and lets gates fall. It forces a hit, revives through a rewarded video, then forces a
 * second hit. Last it works through the shop skins and presses the sound, quiet, rate and start
 * buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Unity's part and a player's: the scene, the frames, the touches and the button presses, and what the game shows.
var s = Scene.Build();
var music = s.game.GetComponent<AudioSource>();

void Show(string step)
{
    var g = s.game;
    Console.WriteLine($"== {step}: {g.gameStatus}, score {s.score.text}, gate {s.gate.text} (panel {s.gatePanel.text}), turn {g.turn}, "
        + $"attempts {s.attempt.text}, music {(music.isPlaying ? "on" : "off")}, balloon {s.balloon.GetComponent<SpriteRenderer>().sprite}");
}

// Each slice is at most five seconds, so 20 gives four runs of 5, and 52 gives ten runs of 5 and a
// last run of 2, each followed by a printout.
void Play(float seconds, string step)
{
    for (float t = 0; t < seconds; t += 5)
    {
        Engine.Run(Math.Min(5, seconds - t));
        Show(step);
    }
}

void ShowShop()
{
    var shop = s.shop;
    Console.WriteLine($"   shop skin {shop.skinIndex}: {shop.BalloonHead.sprite} '{shop.bTargetUI.text}' {shop.sTargetUI.text} ({shop.targetSlider.value:F2}) "
        + $"button '{shop.btnSelect.transform.Find("Text").GetComponent<Text>().text}' {(shop.btnSelect.interactable ? "on" : "off")}"
        + (shop.watchAD.activeSelf ? ", watch a video" : ""));
}

Engine.EnterPlayMode();
Engine.Frame(1 / 30f);
Console.WriteLine($"label '{s.label.text}', logo {s.logo.sprite}, sound button {s.sound.GetComponent<Image>().sprite}");
Play(3.5f, "launch, start-up ads");

s.ui.UIToGame_StartGame();
Engine.Frame(1 / 30f);
Show("start");

Engine.PointerDown(new Vector3(540, 600));
Engine.Run(0.1f);
Engine.PointerMove(new Vector3(740, 700));
Engine.Run(0.1f);
Console.WriteLine($"   shield dragged to {s.shield.transform.position}");
// This point is far past the 1080-pixel screen width set in Scene.Build, to see whether the shield
// is held on screen.
Engine.PointerMove(new Vector3(3000, 700));
Engine.Run(0.1f);
Engine.PointerUp();
Engine.Frame(1 / 30f);
Console.WriteLine($"   shield kept on screen at {s.shield.transform.position}");

Play(20, "gates fall");
// The gate child is not the shield, so BalloonHit passes this contact on to GameManage.HitBalloon.
Engine.Collide(s.balloon, s.game.Gate.GetChild(0).gameObject);
Engine.Run(1);
Show("balloon hit");
Console.WriteLine($"   revive offer shown: {s.ui.revivePanel.activeSelf}, '{s.nowScore.text}', time scale {Time.timeScale}");

s.ui.UIToGame_Revive();
Engine.Run(0.5f);
Show("revived by rewarded video");
Play(52, "playing on");

Engine.Collide(s.balloon, s.game.Gate.GetChild(0).gameObject);
Engine.Run(1);
Show("balloon hit again");
Console.WriteLine($"   game over panel: {s.ui.gameOverPanel.activeSelf}, best score {PlayerPrefs.GetInt("BestScore")}, best level {PlayerPrefs.GetInt("BestLevel")}, "
    + $"fail clip {music.lastOneShot}, gates left {s.game.Gate.childCount}");

s.shopPanel.SetActive(true);
Engine.Frame(1 / 30f);
for (int i = 0; i < 5; i++)
{
    ShowShop();
    s.shop.BtnRight();
}
s.shop.BtnLeft();
ShowShop();
// Press skips Select while the button is hidden or not interactable, so the balloon sprite printed
// next shows whether the lock held.
Scene.Press(s.shop.btnSelect, s.shop.Select);
Console.WriteLine($"   locked skin not selected: balloon {s.balloon.GetComponent<SpriteRenderer>().sprite}");
for (int i = 0; i < 2; i++)
{
    s.shop.OnWatchVideoGetCoinBtnClick();
    Engine.Frame(1 / 30f);
    ShowShop();
}
Scene.Press(s.shop.btnSelect, s.shop.Select);
ShowShop();
Console.WriteLine($"   balloon {s.balloon.GetComponent<SpriteRenderer>().sprite}, start balloon {s.uiBalloons[0].GetComponent<Image>().sprite}");
s.shopPanel.SetActive(false);

s.sound.OnSoundBtnClick();
s.game.QuietButton();
Console.WriteLine($"sound button {s.sound.GetComponent<Image>().sprite}, quiet {s.game.IsQuiet}");
s.game.Evluate();
Advertisement.Instance.ShowRateApp();

s.ui.UIToGame_StartGame();
Engine.Run(1);
Show("start again");
