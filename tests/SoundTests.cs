using System.Collections.Generic;
using DataContainers;
using GlobalScripts;
using Scene8ChidrensRoom;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class SoundTests : EngineTest
{
    static AudioClip Clip(float length) => new AudioClip { length = length };

    static BackgroundMusicController Music(AudioClip clip)
    {
        BackgroundMusicController music = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("Music", typeof(GameController));
            go.AddComponent<AudioSource>().clip = clip;
            music = go.AddComponent<BackgroundMusicController>();
        });
        return music;
    }

    static AudioSource LevelWithMusic(AudioClip clip)
    {
        EngineHost.SetScenes("Boot", "Scene1");
        EngineHost.OnSceneLoad("Scene1", () => new GameObject("Level").AddComponent<LevelBackgroundMusic>().clip = clip);
        var source = Music(null).GetComponent<AudioSource>();
        SceneManager.LoadScene("Scene1");
        return source;
    }

    [Fact]
    public void Clicks_processes_and_the_gramophone_play_and_a_sound_waits_for_the_camera()
    {
        AudioSource player = null, corridor = null;
        OnClickSoundPlay click = null;
        OnItemReactSoundPlay react = null;
        SoundProcess process = null;
        CameraController cam = null;
        GramophoneLogic gramophone = null;
        AudioClip music1 = Clip(2), music2 = Clip(3);
        EngineHost.Build(() =>
        {
            player = new GameObject("Game", typeof(AudioSource), typeof(AudioManager)).GetComponent<AudioSource>();
            cam = new GameObject("Camera", typeof(Camera)).AddComponent<CameraController>();
            click = new GameObject("Bell").AddComponent<OnClickSoundPlay>();
            click.sound = Clip(0.5f);
            react = new GameObject("Lock", typeof(SpriteRenderer)).AddComponent<OnItemReactSoundPlay>();
            react.sounds = new List<AudioClip> { Clip(1) };
            var radio = new GameObject("Radio").AddComponent<AudioSource>();
            process = radio.gameObject.AddComponent<SoundProcess>();
            process.source = radio;
            process.clipList = new List<AudioClip> { Clip(0.5f), Clip(1) };
            gramophone = new GameObject("Gramophone", typeof(AudioSource)).AddComponent<GramophoneLogic>();
            gramophone.music1 = music1;
            gramophone.music2 = music2;
            corridor = new GameObject("Corridor", typeof(StopGramophoneMusic)).AddComponent<AudioSource>();
            corridor.clip = Clip(9);
        });
        PlayerPrefs.SetInt("AudioVolume", 5);
        GameData.gramophone_on = true;
        EngineHost.RunFrames(1);
        GameData.gramophone_on = false;
        Assert.True(corridor.isPlaying);
        Assert.Equal(0.1f, corridor.volume);

        cam.StartCoroutine(cam.Zoom(Vector3.zero, new Vector3(2, 0, -10), 3, 1));
        AfterAutoAnimationSoundPlay after = null;
        EngineHost.Build(() =>
        {
            after = new GameObject("Door").AddComponent<AfterAutoAnimationSoundPlay>();
            EngineHost.SetField(after, "sounds", new List<AudioClip> { Clip(2) });
        });
        click.OnPointerDown(new PointerEventData());
        process.StartSoundProcess();
        gramophone.SendMessage("OnMouseDown");
        EngineHost.RunFrames(1);
        Assert.NotNull(CameraController.CameraMove);
        Assert.Null(after.GetComponent<AudioSource>());
        Assert.True(player.isPlaying);
        Assert.Same(music1, gramophone.GetComponent<AudioSource>().clip);

        EngineHost.RunSeconds(1.1f);
        Assert.Null(CameraController.CameraMove);
        Assert.Equal(new Vector3(2, 0, -10), cam.transform.position);
        Assert.True(after.GetComponent<AudioSource>().isPlaying);
        Assert.False(player.isPlaying);
        Assert.True(process != null);
        react.PlaySound();
        Assert.True(player.isPlaying);
        gramophone.SendMessage("OnMouseDown");
        Assert.Same(music2, gramophone.GetComponent<AudioSource>().clip);

        EngineHost.RunSeconds(3.1f);
        Assert.True(process == null);
        Assert.Null(gramophone.GetComponent<AudioSource>().clip);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Level_music_starts_on_scene_load_and_carries_on_at_its_position_when_the_scene_comes_back()
    {
        var clip = Clip(60);
        var source = LevelWithMusic(clip);
        EngineHost.RunFrames(2);
        Assert.Same(clip, source.clip);
        Assert.True(source.isPlaying);

        EngineHost.RunSeconds(2);
        SceneManager.LoadScene("Scene1");
        EngineHost.RunFrames(2);
        Assert.True(source.isPlaying);
        Assert.InRange(source.timeSamples / 44100f, 2f, 2.2f);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Music_turned_off_stays_off_through_level_music_until_turned_on()
    {
        var music = Music(Clip(60));
        var source = music.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);

        music.StopMusic();
        music.PlayMusic(Clip(30));
        Assert.False(source.isPlaying);
        Assert.False(GameController.Instance.isMusicActive);

        music.PlayMusic();
        Assert.True(source.isPlaying);
        Assert.True(GameController.Instance.isMusicActive);
    }

    [Theory]
    [InlineData(1, 2f)]
    [InlineData(0, 0f)]
    public void A_saved_music_position_is_resumed_only_in_its_own_scene(int savedScene, float seconds)
    {
        PlayerPrefs.SetInt(Constants.MBPlaybackPosKey, 2 * 44100);
        PlayerPrefs.SetInt(Constants.MBClipIndexKey, savedScene);
        var source = LevelWithMusic(Clip(60));
        EngineHost.RunFrames(1);
        Assert.InRange(source.timeSamples / 44100f, seconds, seconds + 0.05f);
        Assert.Equal(savedScene != 1, PlayerPrefs.HasKey(Constants.MBPlaybackPosKey));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void A_play_once_click_sound_removes_itself(bool playOnce)
    {
        OnClickSoundPlay click = null;
        EngineHost.Build(() =>
        {
            new GameObject("Game", typeof(AudioSource), typeof(AudioManager));
            click = new GameObject("Bell").AddComponent<OnClickSoundPlay>();
            click.sound = Clip(1);
            click.playOnce = playOnce;
        });
        click.OnPointerDown(new PointerEventData());
        EngineHost.RunFrames(1);
        Assert.True(AudioManager.instance.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(playOnce, click == null);
    }
}
