using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class FightTests : SceneTest
{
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

    static object[] Level(params object[] row) => row;

    [Theory, MemberData(nameof(Levels))]
    public void A_level_is_won_and_lost(Type player, Type relay, Type enemy, string firstStep, string enemyHits, string enemyDeath,
        int next, int nivel, string playerHits, string playerDeath)
    {
        game.nivel = -1;
        var (p, e) = Fight(player, relay, enemy);
        Engine.Frames(30);
        Tap();
        Assert.True(Plays(p, firstStep));
        Beat(e, enemyHits.Split('|'));
        Assert.True(Plays(e, enemyDeath));
        Engine.Frames(100);
        Assert.Equal(-1, Scene);
        Assert.True(Until(() => Scene == next, 30));
        Assert.Equal(nivel, game.nivel);

        (p, e) = Fight(player, relay, enemy);
        Beat(p, playerHits.Split('|'));
        Assert.True(Plays(p, playerDeath));
        Engine.Frames(100);
        Assert.False(game.anuncio);
        Assert.True(Until(() => game.anuncio, 15));
        Assert.Equal(-1, Scene);
        Assert.True(Until(() => Scene == 2, 15));
    }
}
