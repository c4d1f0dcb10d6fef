/*
 * Plays each level's player, relay and enemy scripts through Engine frame by frame and checks what
 * the game shows: clips played, objects spawned, the static values of barravida, game.nivel and
 * game.anuncio, the scene queued next and the ads on screen. The Levels table feeds one theory
 * that wins and then loses every level, while the other tests each pin one rule of the fight on
 * one or a few levels. Touches and hits are fed between frames, so every assertion depends on how
 * many frames have run before it, and the frame counts here are the timing the scripts must keep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class FightTests : SceneTest
{
    /// <summary>
    /// Each row gives the ten arguments of A_level_is_won_and_lost in order, and a name list joined
    /// by '|' is split into colliders that hit one after another. In the first row, for example,
    /// the first tap plays Attack1, two hits kill the enemy, scene 7 is queued and game.nivel ends
    /// at 1.
    /// </summary>
    public static IEnumerable<object[]> Levels => new[]
    {
        // player, relay, enemy, first combo step, hits on the enemy, its death, next scene, nivel set (-1 none), hits on the player, its death
        Level(typeof(controlador), typeof(game), typeof(enemy), "Attack1", "Bip02_R_Finger3|BlackTrailMobile(Clone)", "Death", 7, 1, "Box04|PhotonShotMobile(Clone)", "Death1"),
        Level(typeof(controlador11), typeof(game11), typeof(enemy11), "patada", "Bip001 R Hand|FrostShot(Clone)", "Death", 7, -1, "Box04", "death"),
        Level(typeof(controlador12), typeof(game12), typeof(enemy12), "patada", "Bip001 R Hand|FrostShot(Clone)", "Death", 8, -1, "Box04", "dead"),
        Level(typeof(controlador2), typeof(game2), typeof(enemy2), "Attack1", "Cylinder01|SlimeBallMobile1(Clone)", "Death", 8, 2, "espada01|Bip01_R_Toe0Nub", "Death1"),
        Level(typeof(controlador21), typeof(game21), typeof(enemy21), "Attack1", "espada01|PurpleTrailParticlesMobile(Clone)", "Death", 14, -1, "Box04|Box03", "Death"),
        Level(typeof(controlador22), typeof(game22), typeof(enemy22), "Attack1", "espada01|PurpleTrailParticlesMobile(Clone)", "death", 15, 2, "elbow_rt_jnt", "Death"),
        Level(typeof(controlador23), typeof(game23), typeof(enemy23), "Attack1", "espada01|Bip01_R_Toe0Nub", "Death1", 3, 3, "Cylinder01", "Death"),
        Level(typeof(controlador24), typeof(game24), typeof(enemy24), "attack02", "Bip02_R_Finger3|BlackTrailMobile(Clone)", "dead", 3, -1, "Box04", "dead"),
        Level(typeof(controlador3), typeof(game3), typeof(enemy3), "Attack1", "Cylinder01|SlimeBallMobile1(Clone)", "death", 3, 3, "elbow_rt_jnt", "Death1"),
        Level(typeof(controlador31), typeof(game31), typeof(enemy31), "meleeA", "elbow_rt_jnt|FireBeamMobile(Clone)", "Death", 17, -1, "Box04", "death"),
        Level(typeof(controlador32), typeof(game32), typeof(enemy32), "meleeA", "elbow_rt_jnt|FireBeamMobile(Clone)", "Death", 18, -1, "Bip02_R_Finger3", "death"),
        Level(typeof(controlador33), typeof(game33), typeof(enemy33), "meleeA", "elbow_rt_jnt|FireBeamMobile(Clone)", "Death1", 3, 3, "Cylinder01", "death"),
        Level(typeof(controlador34), typeof(game34), typeof(enemy34), "Take 0012", "Bip02_R_Finger3|achal", "dead", 3, -1, "Box04", "Take 0015"),
        Level(typeof(controlador4), typeof(game4), typeof(enemy4), "attack2", "Bip02_R_Finger3|BlackTrailMobile(Clone)", "death", 10, 3, "SPKIKES_BOWL", "dead"),
    };

    /// <summary>
    /// Returns the listed values as the object[] row that MemberData needs, so each table line
    /// reads as one call.
    /// </summary>
    static object[] Level(params object[] row) => row;

    [Theory, MemberData(nameof(Levels))]
    public void A_level_is_won_and_lost(Type player, Type relay, Type enemy, string firstStep, string enemyHits, string enemyDeath,
        int next, int nivel, string playerHits, string playerDeath)
    {
        // game.nivel is static and keeps the value an earlier test left, so it is reset here; rows
        // whose nivel column is -1 check that the level never sets it.
        game.nivel = -1;
        var (p, e) = Fight(player, relay, enemy);
        // Every test that taps runs these 30 frames first, and its later frame counts start from
        // here.
        Engine.Frames(30);
        Tap();
        Assert.True(Plays(p, firstStep));
        // Each name in the list hits the enemy in turn, and after the last one the enemy must be
        // playing its death clip.
        Beat(e, enemyHits.Split('|'));
        Assert.True(Plays(e, enemyDeath));
        // The two waits bound the delay after the death: no scene may be queued after 100 frames,
        // yet the next one must be queued within 30 more.
        Engine.Frames(100);
        Assert.Equal(-1, Scene);
        Assert.True(Until(() => Scene == next, 30));
        // The won level must have left game.nivel at the row's value, for example 1 in the first
        // row, or still -1 where the row names none.
        Assert.Equal(nivel, game.nivel);

        (p, e) = Fight(player, relay, enemy);
        // A second, fresh fight on the same types is lost: each listed collider hits the player,
        // and the player's death clip must play.
        Beat(p, playerHits.Split('|'));
        Assert.True(Plays(p, playerDeath));
        Engine.Frames(100);
        // On a loss game.anuncio turns on only between 100 and 115 frames after the death, and the
        // game-over scene 2 is queued within 15 frames after that, not before the flag.
        Assert.False(game.anuncio);
        Assert.True(Until(() => game.anuncio, 15));
        Assert.Equal(-1, Scene);
        Assert.True(Until(() => Scene == 2, 15));
    }

    [Theory]
    [InlineData(typeof(controlador), typeof(game), typeof(enemy), 6)]
    [InlineData(typeof(controlador2), typeof(game2), typeof(enemy2), 6)]
    // Too close, or on the wrong side: both step back until they stand apart again.
    [InlineData(typeof(controlador), typeof(game), typeof(enemy), 0.5f)]
    [InlineData(typeof(controlador23), typeof(game23), typeof(enemy23), 0.5f)]
    [InlineData(typeof(controlador3), typeof(game3), typeof(enemy3), 0.5f)]
    [InlineData(typeof(controlador31), typeof(game31), typeof(enemy31), 0.5f)]
    [InlineData(typeof(controlador33), typeof(game33), typeof(enemy33), -3)]
    public void The_enemy_walks_to_the_player_and_stops_beside_it(Type player, Type relay, Type enemy, float enemyX)
    {
        // Load places each type at its x and returns the objects in the order listed, so index 0
        // is the player and index 2 the enemy.
        var objects = Engine.Load((player, 0), (relay, 0), (enemy, enemyX));
        var (p, e) = (objects[0], objects[2]);
        Engine.Frames(120);
        float gap = e.transform.position.x - p.transform.position.x;
        // After two seconds of 1/60 frames the enemy must stand 1 to 2 units right of the player,
        // whether it started at 6, at 0.5 or at -3.
        Assert.InRange(gap, 1, 2);
    }

    [Fact]
    public void The_enemy_acts_by_its_roll_and_blocks_some_hits()
    {
        var (_, e) = Fight(typeof(controlador), typeof(game), typeof(enemy));
        // The enemy's first action must be one of these three clips within 600 frames, ten seconds
        // at the fixed step.
        Assert.True(Until(() => Plays(e, "Attack1") || Plays(e, "Attack2") || Plays(e, "Roar"), 600));
        bool blocked = false, landed = false;
        // Whether a hit is blocked varies from hit to hit, so the loop keeps hitting until it has
        // seen one of each, giving up after 20 tries.
        for (int i = 0; i < 20 && !(blocked && landed); i++)
        {
            // A block is told apart by a new ecubriendo(Clone) object; a blocked hit must leave
            // vida2 unchanged, while a landed one raises it by exactly 5.
            int vida2 = barravida.vida2, guards = Count("ecubriendo(Clone)");
            Engine.Hit(e, "Bip02_R_Finger3");
            if (Count("ecubriendo(Clone)") > guards)
            {
                Assert.Equal(vida2, barravida.vida2);
                blocked = true;
            }
            else
            {
                Assert.Equal(vida2 + 5, barravida.vida2);
                landed = true;
            }
            Engine.Frames(70);
        }
        Assert.True(blocked && landed);
    }

    [Fact]
    public void The_level_1_enemy_celebrates_when_the_player_dies()
    {
        // One frame after the player is beaten by Box04 hits, the enemy must already be playing
        // Victory.
        var (p, e) = Fight(typeof(controlador), typeof(game), typeof(enemy));
        Beat(p, "Box04");
        Engine.Frame();
        Assert.True(Plays(e, "Victory"));
    }

    [Fact]
    public void The_combo_cycles_and_a_tap_during_the_attack_does_nothing()
    {
        var (p, _) = Fight(typeof(controlador), typeof(game), typeof(enemy));
        Engine.Frames(30);
        Tap();
        Assert.True(Plays(p, "Attack1"));
        // The first tap starts Attack1 and spawns one sespada(Clone); a second tap straight after
        // must neither change the clip nor spawn spuño(Clone).
        Assert.Equal(1, Count("sespada(Clone)"));
        Tap();
        Assert.True(Plays(p, "Attack1"));
        Assert.Equal(0, Count("spuño(Clone)"));
        // Taps 61 frames apart then step through Attack6 and Attack7 and wrap back to Attack1, so
        // the combo has four steps.
        foreach (var step in new[] { "Attack6", "Attack7", "Attack1" })
        {
            Engine.Frames(61);
            Tap();
            Assert.True(Plays(p, step));
        }
    }

    [Fact]
    public void Swipes_spend_power_and_power_refills()
    {
        var (p, _) = Fight(typeof(controlador), typeof(game), typeof(enemy));
        Engine.Frames(30);
        Swipe(500, 0);
        // A 500-pixel sideways swipe plays Roar and spends 50 power, taking 256 down to 206, and
        // the power bar is drawn exactly vida3 wide.
        Assert.True(Plays(p, "Roar"));
        Assert.Equal(206, barravida.vida3);
        Assert.Equal(206, Engine.drawn.Single(d => d.what == "box imagenfrente3").rect.width);
        // Power must climb back to 256 within 400 frames.
        Assert.True(Until(() => barravida.vida3 == 256, 400));
        // A 300-pixel down swipe then plays Attack2 and sets vida2 to 50.
        Swipe(0, -300);
        Assert.True(Plays(p, "Attack2"));
        Assert.Equal(50, barravida.vida2);
        int power = barravida.vida3, specials = Count("spoder(Clone)");
        // A sideways swipe straight after must spend no power and spawn no spoder(Clone).
        Swipe(500, 0);
        Assert.Equal(power, barravida.vida3);
        Assert.Equal(specials, Count("spoder(Clone)"));
        // 301 frames later power has risen by exactly 50.
        Engine.Frames(301);
        Assert.Equal(power + 50, barravida.vida3);
    }

    [Theory]
    [InlineData(typeof(controlador), typeof(game), typeof(enemy), "Attack2")]
    [InlineData(typeof(controlador11), typeof(game11), typeof(enemy11), "kameja")]
    [InlineData(typeof(controlador12), typeof(game12), typeof(enemy12), "kameja2")]
    [InlineData(typeof(controlador2), typeof(game2), typeof(enemy2), "Attack2")]
    [InlineData(typeof(controlador21), typeof(game21), typeof(enemy21), "Attack3")]
    [InlineData(typeof(controlador22), typeof(game22), typeof(enemy22), "Attack3")]
    [InlineData(typeof(controlador23), typeof(game23), typeof(enemy23), "Attack3")]
    [InlineData(typeof(controlador24), typeof(game24), typeof(enemy24), "attack04")]
    [InlineData(typeof(controlador3), typeof(game3), typeof(enemy3), "Attack2")]
    [InlineData(typeof(controlador31), typeof(game31), typeof(enemy31), "jump")]
    [InlineData(typeof(controlador32), typeof(game32), typeof(enemy32), "jump")]
    [InlineData(typeof(controlador33), typeof(game33), typeof(enemy33), "jump")]
    [InlineData(typeof(controlador34), typeof(game34), typeof(enemy34), "Take 0017")]
    [InlineData(typeof(controlador4), typeof(game4), typeof(enemy4), "standing")]
    public void A_swipe_fires_once_and_the_down_special_needs_250_power_and_holds_the_attack(Type player, Type relay, Type enemy, string special)
    {
        var (p, _) = Fight(player, relay, enemy);
        // Counts only the down-special objects, spoder2(Clone) placed 1.5 units right of the
        // player, so other spawns do not count.
        int Specials() => Engine.objects.Count(o => o.name == "spoder2(Clone)" && o.transform.position.x == p.transform.position.x + 1.5f);
        Engine.Frames(30);
        // One finger moves from x 400 to 900 over four frames, which is a single swipe: power
        // drops once, to 206, though the swipe spans two Moved frames.
        foreach (var (phase, x) in new[] { (TouchPhase.Began, 400), (TouchPhase.Moved, 600), (TouchPhase.Moved, 800), (TouchPhase.Ended, 900) })
        {
            Fingers((phase, x, 500));
            Engine.Frame();
        }
        Assert.Equal(206, barravida.vida3);
        // With 206 power a down swipe must do nothing, neither spending power nor spawning the
        // special.
        Swipe(0, -300);
        Assert.Equal(206, barravida.vida3);
        Assert.Equal(0, Specials());
        // The test then waits up to 900 frames for the 250 power the special needs.
        Assert.True(Until(() => barravida.vida3 >= 250, 900));
        // A tap, then a down swipe begun during its attack and held past it.
        Tap();
        // The finger goes down at y 800 and lifts at y 500 a hundred frames later; the special
        // must fire once on release and play this level's clip.
        Fingers((TouchPhase.Began, 900, 800));
        Engine.Frames(100);
        Fingers((TouchPhase.Ended, 900, 500));
        Engine.Frames(2);
        Assert.Equal(1, Specials());
        // 6 is the 256 the bar refills to, less the 250 the special spends.
        Assert.Equal(6, barravida.vida3);
        Assert.True(Plays(p, special));
    }

    [Theory]
    [InlineData(typeof(controlador), typeof(game), typeof(enemy), TouchPhase.Stationary, "Box04")]
    [InlineData(typeof(controlador23), typeof(game23), typeof(enemy23), TouchPhase.Moved, "Cylinder01")]
    public void Two_fingers_held_as_the_level_asks_block_a_hit(Type player, Type relay, Type enemy, TouchPhase phase, string hit)
    {
        var (p, _) = Fight(player, relay, enemy);
        Engine.Frames(30);
        // Two fingers 500 pixels apart are held in the phase this level asks for, Stationary on
        // level 1 and Moved on level 23; the hit then leaves vida at 300 and spawns one
        // ecubriendo(Clone).
        Fingers((phase, 400, 500), (phase, 900, 500));
        Engine.Frame();
        Engine.Hit(p, hit);
        Assert.Equal(300, barravida.vida);
        Assert.Equal(1, Count("ecubriendo(Clone)"));
        // Once the fingers are lifted, the same hit must lower vida.
        Fingers();
        Engine.Frame();
        Engine.Hit(p, hit);
        Assert.True(barravida.vida < 300);
    }

    [Fact]
    public void A_knocked_down_fighter_ignores_a_second_hit()
    {
        var (p, _) = Fight(typeof(controlador), typeof(game), typeof(enemy));
        Engine.Frames(30);
        // The first hit knocks the player down; the second comes before another frame runs and
        // must not count, so vida shows the loss from one hit only.
        Engine.Hit(p, "PhotonShotMobile(Clone)");
        Engine.Hit(p, "Box04");
        Assert.Equal(270, barravida.vida);
    }

    [Fact]
    public void Lightning_in_level_32_takes_from_the_player_bar()
    {
        var (p, _) = Fight(typeof(controlador32), typeof(game32), typeof(enemy32));
        Engine.Frames(30);
        // Lightning narrows only the player's bar, imagenfrente, from 300 to 280 in the next drawn
        // frame, while the enemy's bar stays at 300.
        Engine.Hit(p, "LightningCloudMobile(Clone)");
        Engine.Frame();
        Assert.Equal(280, Engine.drawn.Single(d => d.what == "box imagenfrente").rect.width);
        Assert.Equal(300, Engine.drawn.Single(d => d.what == "box imagenfrente2").rect.width);
    }

    [Fact]
    public void Effects_are_cleared_after_the_second_combo_step_and_after_a_knockdown()
    {
        var (p, _) = Fight(typeof(controlador31), typeof(game31), typeof(enemy31));
        Engine.Frames(30);
        // On level 31 the second combo step, meleeB, tapped 91 frames after the first, spawns one
        // spuño(Clone) that must be gone 70 frames later.
        Tap();
        Engine.Frames(91);
        Tap();
        Assert.True(Plays(p, "meleeB"));
        Assert.Equal(1, Count("spuño(Clone)"));
        Engine.Frames(70);
        Assert.Equal(0, Count("spuño(Clone)"));

        (p, _) = Fight(typeof(controlador3), typeof(game3), typeof(enemy3));
        // On level 3 a FireBeamMobile1 hit knocks the player down and spawns one scaido(Clone),
        // which must be cleared within 61 frames.
        Engine.Frames(30);
        Engine.Hit(p, "FireBeamMobile1(Clone)");
        Assert.Equal(1, Count("scaido(Clone)"));
        Engine.Frames(61);
        Assert.Equal(0, Count("scaido(Clone)"));
    }

    [Fact]
    public void The_interstitial_is_shown_once_when_the_player_dies()
    {
        // This scene adds barravida and interistitial so the ad script runs beside the fight, and
        // no ad may be on screen after the first frame.
        var objects = Engine.Load((typeof(controlador), 0), (typeof(game), 0), (typeof(enemy), 6), (typeof(barravida), 0), (typeof(interistitial), 0));
        Engine.Frame();
        Assert.Empty(AdHost.onScreen);
        Beat(objects[0], "Box04");
        // Once game.anuncio is set after the player's death, exactly one interstitial must be on
        // screen within 5 frames.
        Assert.True(Until(() => game.anuncio, 120));
        Engine.Frames(5);
        Assert.Single(AdHost.onScreen, ad => ad.StartsWith("interstitial"));
    }

    [Fact]
    public void The_training_enemy_walks_attacks_and_takes_hits_without_dying()
    {
        var objects = Engine.Load((typeof(controlador), 0), (typeof(game), 0), (typeof(enemyw1), 6));
        var w = objects[2];
        // The training enemy must start one of its three actions within 600 frames and stand 1 to
        // 2 units from the player.
        Assert.True(Until(() => Plays(w, "attack1") || Plays(w, "attack2") || Plays(w, "standing"), 600));
        Assert.InRange(w.transform.position.x - objects[0].transform.position.x, 1, 2);
        // A hundred lightning hits, 70 frames apart, must each play hit, and no scene is ever
        // queued, so this enemy never dies and never ends the level.
        for (int i = 0; i < 100; i++)
        {
            Engine.Hit(w, "LightningCloudMobile(Clone)");
            Assert.True(Plays(w, "hit"));
            Engine.Frames(70);
        }
        Assert.Equal(-1, Scene);
    }
}
