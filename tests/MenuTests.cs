/*
 * Checks the level menus, game over, the HUD, the sword clash and the ad component through Engine,
 * each on its own freshly loaded scene. Clicks at fixed points stand in for the buttons: on each
 * menu, 250,250 plays, 250,520 quits and 1000,1000 hits nothing.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Each menu type must load the build index given beside it.
    /// </summary>
    [Theory]
    [InlineData(typeof(L2load1), 9)]
    [InlineData(typeof(L2loadn2), 10)]
    [InlineData(typeof(L2loadn3), 11)]
    [InlineData(typeof(L2loadn4), 16)]
    [InlineData(typeof(L3loadn1), 12)]
    [InlineData(typeof(L3loadn2), 20)]
    [InlineData(typeof(L3loadn3), 21)]
    [InlineData(typeof(L3loadn4), 29)]
    public void A_level_menu_shows_a_banner_plays_its_level_and_quits(Type menu, int level)
    {
        Engine.Load((menu, 0));
        Engine.Frame();
        Assert.Single(AdHost.onScreen, ad => ad.StartsWith("banner"));
        // A click at 1000,1000 must neither queue a scene nor quit; playing then queues the level
        // and takes the banner off screen.
        Click(1000, 1000);
        Assert.Equal(-1, Scene);
        Assert.False(Engine.quit);
        Click(250, 520);
        Assert.True(Engine.quit);
        Click(250, 250);
        Assert.Equal(level, Scene);
        Assert.Empty(AdHost.onScreen);
    }

    [Fact]
    public void Game_over_clears_the_ad_flags_and_plays_again_or_quits()
    {
        // Both flags are set first so the test can see game over clear them before it queues scene
        // 19.
        game.anuncio = game.activado = true;
        Engine.Load((typeof(gameover), 0));
        Click(250, 250);
        Assert.False(game.anuncio || game.activado);
        Assert.Equal(19, Scene);
        Engine.Load((typeof(gameover), 0));
        Click(250, 520);
        Assert.True(Engine.quit);
    }

    [Theory]
    [InlineData(0, "box imagenvs4")]
    [InlineData(1, "box imagenvs44")]
    [InlineData(2, "box imagenvs444")]
    [InlineData(3, null)]
    public void The_hud_draws_the_bars_and_the_portrait_of_the_level(int nivel, string portrait)
    {
        // The static values are set before the HUD loads: the player bar is drawn vida wide at
        // 100,10, the enemy bar 200 wide for vida2 100, ending at Screen.width, and the power bar
        // vida3 wide below the player bar.
        barravida.vida = 150;
        barravida.vida2 = 100;
        barravida.vida3 = 200;
        game.nivel = nivel;
        Engine.Load((typeof(barravida), 0));
        Engine.Frame();
        Rect Drawn(string what) => Engine.drawn.Single(d => d.what == what).rect;
        Assert.Equal(new Rect(100, 10, 150, 40), Drawn("box imagenfrente"));
        Assert.Equal(new Rect(Screen.width - 200, 10, 200, 40), Drawn("box imagenfrente2"));
        Assert.Equal(new Rect(100, 50, 200, 40), Drawn("box imagenfrente3"));
        // The portrait drawn at Screen.width minus 400 depends on nivel; for nivel 3 nothing is
        // drawn there and null is expected.
        Assert.Equal(portrait, Engine.drawn.SingleOrDefault(d => d.rect.x == Screen.width - 400).what);
    }

    [Theory]
    [InlineData("Box04", 1)]
    [InlineData("Box03", 1)]
    [InlineData("Bip01_R_Finger2", 1)]
    [InlineData("Box05", 0)]
    public void The_sword_clash_spawns_above_the_sword(string collider, int clashes)
    {
        // The sword sits at x 3; Box04, Box03 and Bip01_R_Finger2 each spawn one
        // espadachoque(Clone) at (3, 1, -12.7), and Box05 spawns none.
        var sword = Engine.Load((typeof(espada), 3))[0];
        Engine.Frame();
        Engine.Hit(sword, collider);
        Assert.Equal(clashes, Count("espadachoque(Clone)"));
        Assert.All(Engine.objects.Where(o => o.name == "espadachoque(Clone)"),
            o => Assert.Equal("(3, 1, -12.7)", o.transform.position.ToString()));
    }

    [Fact]
    public void The_banner_component_shows_hides_and_destroys_its_banner()
    {
        // The component is built directly rather than loaded: crear shows one banner,
        // ShowInterstitial adds a second ad, Destruir removes both, and HideBanner and ShowBanner
        // take the banner off the screen and put it back.
        var ads = new admobScript();
        ads.crear();
        Assert.Single(AdHost.onScreen);
        ads.ShowInterstitial();
        Assert.Contains(AdHost.onScreen, ad => ad.StartsWith("interstitial"));
        Assert.Equal(2, AdHost.onScreen.Count);
        ads.Destruir();
        Assert.Empty(AdHost.onScreen);
        ads.crear();
        ads.HideBanner();
        Assert.Empty(AdHost.onScreen);
        ads.ShowBanner();
        Assert.Single(AdHost.onScreen);
        ads.Destruir();
        Assert.Empty(AdHost.onScreen);
    }
}
