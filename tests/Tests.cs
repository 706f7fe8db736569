/*
 * Each test builds objects in the static scene, steps Engine.Frame with chosen time steps and held
 * keys, and checks song order, spark motion, fading and ending, and deer flags. Scene, Time.time
 * and pending invokes are never reset, so objects from earlier tests keep updating during later
 * frames and time keeps adding up.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no tests run in parallel on the engine's static state.
public class Tests
{
    static audioscript Music()
    {
        var songs = new GameObject("Music").AddComponent<audioscript>();
        songs.gameObject.AddComponent<AudioSource>();
        for (int i = 0; i < 9; i++)
            songs.audioClip[i] = new AudioClip { name = "clip" + i };
        // One frame runs Start, so a clip is already chosen when the helper returns.
        Engine.Frame(0.5f);
        return songs;
    }

    static ParticleSetting Spark(bool withLight)
    {
        var spark = new GameObject("Spark");
        spark.transform.position = new Vector3(1, 2, 3);
        if (withLight)
            spark.AddComponent<Light>().intensity = 1;
        var setting = spark.AddComponent<ParticleSetting>();
        setting.PositionOffset = new Vector3(0, 1, 0);
        return setting;
    }

    [Fact]
    public void MusicStartsOnARandomClipAndStepsEvery90Seconds()
    {
        var songs = Music();
        var source = songs.GetComponent<AudioSource>();
        int first = Array.IndexOf(songs.audioClip, source.clip);
        Assert.InRange(first, 0, 8);
        // After 89.5 s the clip is unchanged; one more second crosses the 90 s step, and a further
        // 90 s gives the next clip.
        Engine.Frame(89.5f);
        Assert.Same(songs.audioClip[first], source.clip);
        Engine.Frame(1);
        Assert.Same(songs.audioClip[(first + 1) % 9], source.clip);
        Engine.Frame(90);
        Assert.Same(songs.audioClip[(first + 2) % 9], source.clip);
    }

    [Fact]
    public void NextTrackStepsAtOnceWrapsAndSkipsAnUnknownClip()
    {
        var songs = Music();
        var source = songs.GetComponent<AudioSource>();
        // From the last clip the index wraps, (8 + 1) % 9 = 0, then steps to 1; a clip not found
        // in the array is left in place.
        source.clip = songs.audioClip[8];
        songs.changesound();
        Assert.Same(songs.audioClip[0], source.clip);
        songs.changesound();
        Assert.Same(songs.audioClip[1], source.clip);
        var unknown = source.clip = new AudioClip();
        songs.changesound();
        Assert.Same(unknown, source.clip);
    }

    [Fact]
    public void SparkMovesRotatesOnlyWhenAskedAndFades()
    {
        var spun = Spark(true);
        spun.RandomRotation = true;
        var still = Spark(false);
        Engine.Frame(0.5f);
        // One 0.5 s frame moves the start (1, 2, 3) by the offset (0, 1, 0), and the light falls
        // from 1 to 0.75.
        Assert.Equal(new Vector3(1, 3, 3), spun.transform.position);
        var rotation = spun.transform.rotation;
        Assert.True(rotation.x != 0 && rotation.y != 0 && rotation.z != 0);
        Assert.Equal(new Quaternion { w = 1 }, still.transform.rotation);
        Assert.Equal(0.75f, spun.GetComponent<Light>().intensity);
    }

    [Fact]
    public void SparkEndsStrictlyAfterItsLifeTimeAndSpawnsItsEnd()
    {
        var spark = Spark(true);
        spark.SpawnEnd = new GameObject("Smoke");
        var bare = Spark(false);
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        // The bool conversion reads the destroyed flag, so this is true after 1.5 s, and false
        // once the fourth frame, at 2 s, has ended the spark.
        Assert.True(spark.gameObject);
        Engine.Frame(0.5f);
        // Single also proves there is exactly one clone, so the spark without SpawnEnd spawned
        // nothing.
        var clone = Engine.scene.Single(o => o.name == "Smoke(Clone)");
        Assert.Equal(spark.transform.position, clone.transform.position);
        Assert.Equal(spark.transform.rotation, clone.transform.rotation);
        Assert.False(spark.gameObject);
        Assert.False(bare.gameObject);
        Assert.Equal(0, spark.GetComponent<Light>().intensity);
    }

    [Fact]
    public void DeerKeysSetFlagsAndTheLaterBlockWins()
    {
        var animator = new GameObject("Deer").AddComponent<Animator>();
        animator.gameObject.AddComponent<Deer>().deer = animator;
        Engine.Frame(0.5f, KeyCode.Alpha2);
        Engine.Frame(0.5f, KeyCode.Alpha1);
        Assert.True(animator.GetBool("Walking"));
        Assert.False(animator.GetBool("Backward"));
        Engine.Frame(0.5f, KeyCode.Alpha3);
        Assert.True(animator.GetBool("Trotting") && animator.GetBool("Walking"));
        // With both keys held, the Alpha2 result replaces the Alpha1 one, as the assertions
        // expect.
        Engine.Frame(0.5f, KeyCode.Alpha2, KeyCode.Alpha1);
        Assert.True(animator.GetBool("Backward"));
        Assert.False(animator.GetBool("Walking"));
    }
}
