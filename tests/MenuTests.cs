/*
 * Tests small menu and scene components one behaviour each. Each test adds the component to
 * objects made on the spot, steps a frame so it can start, then calls its public method or changes
 * the scene. It then checks object activity, PlayerPrefs, the Social flag or component state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void CreateButtonShowsExactlyWhileContentIsEmpty()
    {
        CreateBtn create = Make("Panel").AddComponent<CreateBtn>();
        create.Content = Make("Content");
        create.CreateBTN = Make("CreateBTN", active: false);
        // The button turns on after a frame while Content has no children, and turns off the frame
        // after a child is added.
        Engine.Frames();
        Assert.True(create.CreateBTN.activeSelf);
        Make("Item", create.Content);
        Engine.Frames();
        Assert.False(create.CreateBTN.activeSelf);
    }

    [Fact]
    public void MenuMusicIsKeptAcrossMainMenuAndWorldMapAndGoneInSandbox()
    {
        SceneManager.LoadScene("MainMenu");
        GameObject music = Make("Music");
        music.AddComponent<DontDestorySound>();
        Engine.Frames();
        SceneManager.LoadScene("WorldMap");
        GameObject copy = Make("Music");
        copy.AddComponent<DontDestorySound>();
        Engine.Frames();
        // The copy made in WorldMap is destroyed and the first music object survives. Loading
        // "sandbox" then destroys the first one too.
        Assert.True(music && !copy);
        SceneManager.LoadScene("sandbox");
        Engine.Frames();
        Assert.False(music);
    }

    [Fact]
    public void InventoryFlagIsOneWhileAnyPanelIsOpen()
    {
        InventoryFunc inventory = Make("Inventory").AddComponent<InventoryFunc>();
        inventory.Panels = new[] { Make("Bag", active: false), Make("Gear", active: false), Make("Stats", active: false) };
        Engine.Frames();
        // The flag is 0 while all three panels are inactive and 1 once any one is active, here the
        // last.
        Assert.Equal(0, PlayerPrefs.GetInt("IventoryShow"));
        inventory.Panels[2].SetActive(true);
        Engine.Frames();
        Assert.Equal(1, PlayerPrefs.GetInt("IventoryShow"));
    }

    [Fact]
    public void LeaderboardButtonShowsTheLeaderboard()
    {
        Make("Button").AddComponent<PixelLeaderboard>().load_Leaderboard();
        // The flag is set only by Social.ShowLeaderboardUI, so this passes only if
        // load_Leaderboard calls it.
        Assert.True(Social.LeaderboardShown);
    }

    [Fact]
    public void SoundButtonPlaysItsAudioSource()
    {
        GameObject button = Make("Button");
        AudioSource source = button.AddComponent<AudioSource>();
        button.AddComponent<PlayAudio>().PLayAudioOnce();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void WeaponStoreOpensItsPanelAndPutsTheChosenWeaponInTheSecondStarterSlot()
    {
        GameObject character = Make("Character");
        CharacterInventory inventory = character.AddComponent<CharacterInventory>();
        // Two empty starter slots. firstWeapon puts the second store item into the second slot and
        // closes the panel.
        inventory.StarterItems = new[] { new ItemSlot(), new ItemSlot() };
        WeaponStore store = character.AddComponent<WeaponStore>();
        store.openpanel = Make("WeaponPanel", active: false);
        store.items = new[] { Make("Pistol").AddComponent<ItemData>(), Make("Rifle").AddComponent<ItemData>() };
        Engine.Frames();
        store.openWeaponPanel();
        Assert.True(store.openpanel.activeSelf);
        store.firstWeapon();
        Assert.Same(store.items[1], inventory.StarterItems[1].item);
        Assert.False(store.openpanel.activeSelf);
    }

    [Fact]
    public void WheelSitsOnTheGroundOrHangsTurnsWithSteerAndRpmAndMarksSlips()
    {
        GameObject car = Make("Car");
        car.transform.position = new Vector3(0, 1, 0);
        WheelCollider collider = car.AddComponent<WheelCollider>();
        collider.steerAngle = 30;
        WheelAlignment wheel = Make("Wheel").AddComponent<WheelAlignment>();
        wheel.CorrespondingCollider = collider;
        wheel.SlipPrefab = Make("Slip", Make("Prefabs", active: false));
        Engine.Frames();
        // With nothing under it, the wheel hangs at y 0.7. A steer angle of 30 turns its forward
        // so that x is sin 30, which is 0.5.
        Assert.Equal((0.7f, 0.5f), (System.MathF.Round(wheel.transform.position.y, 3), System.MathF.Round(wheel.transform.forward.x, 3)));

        BoxCollider ground = Make("Ground").AddComponent<BoxCollider>();
        ground.size = new Vector3(10, 0.8f, 10);
        // The ground box now lies under the wheel, which moves up to 0.9, and an rpm of 100 rolls
        // it so that forward dips to y -0.208 after two frames.
        collider.rpm = 100;
        Engine.Frames(2);
        Assert.Equal(0.9f, wheel.transform.position.y, 3);
        Assert.Equal(-0.208f, wheel.transform.forward.y, 3);

        // A sideways slip of 9 spawns no slip mark, while -11 spawns a clone of the slip prefab.
        collider.groundHit.sidewaysSlip = 9;
        Engine.Frames();
        Assert.Null(GameObject.Find("Slip(Clone)"));
        collider.groundHit.sidewaysSlip = -11;
        Engine.Frames();
        Assert.NotNull(GameObject.Find("Slip(Clone)"));
    }
}
