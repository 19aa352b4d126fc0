using System.Collections.Generic;
using RalriDorStatic;
using UnityEngine;
using Xunit;

public class PartsTests
{
    [Fact]
    public void AudioFadesPlaysPoolsAndKeepsVolumes()
    {
        EngineLoop.Reset();
        // The audio singleton and saved preferences are cleared, so Instance builds fresh players
        // and starts from default volumes.
        MainScene.AudioReset.Clear();
        PlayerPrefs.DeleteAll();
        var audio = AudioManagerStatic.Instance;
        var bgm = GameObject.Find("BgmPlayer").GetComponent<AudioSource>();
        audio.PlayBgm("bgm_main");
        // The first track starts silent and reaches full volume within 40 frames.
        Assert.Equal(0f, bgm.volume);
        MainScene.Frames(40);
        Assert.Equal(1f, bgm.volume);
        audio.PlayBgm("bgm_stage");
        MainScene.Frames(25);
        // Switching tracks first fades the old clip. After 25 frames it is still playing, under
        // 0.1, and 40 more frames bring the new clip to full volume.
        Assert.Equal("bgm_main", bgm.clip.name);
        Assert.True(bgm.volume < 0.1f);
        MainScene.Frames(40);
        Assert.Equal("bgm_stage", bgm.clip.name);
        Assert.Equal(1f, bgm.volume);

        audio.PlaySound(ESoundType_Static.Grind_Sharp.ToString());
        Assert.Equal("Grind_Sharp", GameObject.Find("SoundPlayer").GetComponent<AudioSource>().oneShots[0].name);

        // A pooled player set to loop plays from a cloned template. The sound volume and mute
        // reach it, and pushing it back stops it and clears looping.
        var player = audio.PopOneSpecialAudioPlayer().ApplyConfig(true);
        player.Play(ESoundType_Static.Grind_Grind.ToString());
        var source = GameObject.Find("AudioPlayerTemplate(Clone)").GetComponent<AudioSource>();
        Assert.True(source.isPlaying && source.loop);
        audio.ApplySoundVolume(0.3f, true);
        Assert.Equal(0.3f, source.volume);
        Assert.True(source.mute);
        audio.PushOneSpecialAudioPlayer(player);
        Assert.False(source.isPlaying || source.loop);
        // The next pop hands back the same player, so the pool reuses pushed players.
        Assert.Same(player, audio.PopOneSpecialAudioPlayer());

        audio.ApplyBgmVolume(0.5f, true);
        Assert.True(bgm.mute);
        // Volumes and the mute flag are saved to preferences, mute as 1, and the earlier sound
        // volume 0.3 is kept there too.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SAVE_BGM_VOLUME_KEY"));
        Assert.Equal(1, PlayerPrefs.GetInt("SAVE_BGM_MUTE_KEY"));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("SAVE_SOUND_VOLUME_KEY"));
    }

    [Fact]
    public void ToolsShapeTheirMeshesAndMeasure()
    {
        EngineLoop.Reset();
        var grinder = Object.Instantiate(HydraResourceMgr.Instance.LoadResource<GameObject>("resources/@grinder/grind_common.prefab")).GetComponent<Grinder>();
        var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        grinder.Set(curve, new Vector3(2, 1, 0.5f), true);
        var mesh = grinder.GetComponent<MeshFilter>().sharedMesh;
        // Rings of columns plus the two end caps.
        Assert.Equal(grinder.m_xSegment * (grinder.m_ySegment + 1) + 2, mesh.vertexCount);
        Assert.Equal(new Vector3(2, 1, 0.5f), grinder.Size);
        // Keys with flat tangents ease in and out: 0.75 across gives 0.84375 of the curve.
        Assert.Equal(0.921875f, grinder.Evaluate(grinder.Size, 0.5f), 4);
        grinder.m_mirror = false;
        // Without mirroring, 0.578125 is 0.5 + 0.5 × 0.15625, the eased curve's value at 0.25.
        Assert.Equal(0.578125f, grinder.Evaluate(grinder.Size, 0.5f), 4);
        grinder.Generate_Paper();
        // The paper form keeps two vertices per column.
        Assert.Equal(grinder.m_xSegment * 2, grinder.GetComponent<MeshFilter>().sharedMesh.vertexCount);

        var stone = Object.Instantiate(HydraResourceMgr.Instance.LoadResource<GameObject>("resources/@grinder/sharp_common.prefab")).GetComponent<SharpenStone>();
        stone.Set(curve, new Vector3(0.4f, 0.1f, 0.3f), false);
        // The stone's result follows its 0.4 size width at any position, and the one-argument
        // Evaluate at 0.3 gives 1.
        Assert.Equal(0.4f, stone.Evaluate(stone.Size, 7f));
        Assert.Equal(1f, stone.Evaluate(0.3f));
        var hammer = new GameObject("hammer").AddComponent<RevampHammer>();
        hammer.Set(curve, new Vector3(0.2f, 1, 1), false);
        Assert.Equal(0.2f, hammer.Evaluate(hammer.Size, 0));
        Assert.False(hammer.CameraFollow || stone.CameraFollow);
        // Of the three tools, only the grinder asks the camera to follow it.
        Assert.True(grinder.CameraFollow);
    }

    [Fact]
    public void PostRenderBlursAndListenerForwardsCollisions()
    {
        EngineLoop.Reset();
        var post = new GameObject("Character Camera", typeof(Camera)).AddComponent<CharacterPostRender>();
        Graphics.blits.Clear();
        EngineLoop.Step();
        // Before blurring starts, each frame does a single blit.
        Assert.Single(Graphics.blits);
        post.m_start = true;
        post.m_iteration = 3;
        post.m_blur = 2;
        post.m_material = new Material(Shader.Find("Blur"));
        Graphics.blits.Clear();
        EngineLoop.Step();
        // Three iterations give seven blits, and only the second, third and fifth use the
        // material. The blur strength is copied into the material's _Blur.
        Assert.Equal(7, Graphics.blits.Count);
        Assert.Equal(new[] { false, true, true, false, true, false, false }, Graphics.blits.ConvertAll(b => b.material != null));
        Assert.Equal(2f, post.m_material.GetFloat("_Blur"));

        var sparks = Object.Instantiate(HydraResourceMgr.Instance.LoadResource<GameObject>("resources/@effect/BladeEffect.prefab"));
        var listener = sparks.GetComponentInChildren<ParticleCollisionListener>();
        var hits = new List<Vector3>();
        listener.onCollision = e => hits.Add(e.intersection);
        var wall = new GameObject("wall");
        // A queued collision is delivered on the next frame, and the listener forwards its
        // intersection point.
        listener.GetComponent<ParticleSystem>().QueueCollisionEvent(wall, new ParticleCollisionEvent(Vector3.one, Vector3.up, Vector3.zero, null));
        EngineLoop.Step();
        Assert.Equal(new[] { Vector3.one }, hits);
    }

    [Fact]
    public void ResourcesLoadByTypeAndSpritesByAtlas()
    {
        var res = HydraResourceMgr.Instance;
        Assert.NotNull(res.LoadResource<GameObject>("resources/@brick/brick_1.prefab"));
        Assert.NotNull(res.LoadResource<AudioClip>("resources/@sound/Grind_Grind.mp3"));
        Assert.NotNull(res.LoadResource<Material>("resources/@material/mat_blade_base.mat"));
        Assert.NotNull(res.LoadResource<Texture>("resources/@atlas/common/icon_grind.png"));
        Assert.Equal("icon_sharp", res.LoadResource<Sprite>("resources/@atlas/common/icon_sharp.png").name);
        Assert.Contains("\"id\": 1", res.LoadResource<TextAsset>("resources/@staticjson/StageData.json").text);
        Assert.StartsWith("[", res.LoadString("resources/@staticjson/ResName.json"));
        // A mesh path loads as null, while prefabs, clips, materials, textures, sprites and JSON
        // text each load by type.
        Assert.Null(res.LoadResource<Mesh>("resources/@mesh/blade_strip.mesh"));
        var cached = res.LoadGameObjectCache("resources/@weapons/weapon_1.prefab");
        // The cached loader returns the same object for a repeated path and null for a missing
        // one.
        Assert.Same(cached, res.LoadGameObjectCache("resources/@weapons/weapon_1.prefab"));
        Assert.Null(res.LoadGameObjectCache("resources/@weapons/none.prefab"));
        // Sprites can also be fetched by atlas folder and sprite name.
        Assert.Equal("icon_grind", SpriteManager.LoadSprite("resources/@atlas/common", "icon_grind").name);
    }
}
