/*
 * Builds a music object with nine clips, a spark with a light and particle settings, and a deer,
 * then reads console lines until input ends: "next" switches the song, "wait N" runs N×10 frames
 * of 0.1 s, and any other line runs one frame; after each line it prints the time, scene names,
 * true animator flags and the spark's state.
 */
using System;
using System.Linq;
using UnityEngine;

var music = new GameObject("Music");
music.AddComponent<AudioSource>();
var songs = music.AddComponent<audioscript>();
for (int i = 0; i < 9; i++)
    songs.audioClip[i] = new AudioClip { name = "clip" + i };

var spark = new GameObject("Spark");
var light = spark.AddComponent<Light>();
light.intensity = 1;
var particle = spark.AddComponent<ParticleSetting>();
particle.PositionOffset = new Vector3(0, 1, 0);
particle.RandomRotation = true;
particle.SpawnEnd = new GameObject("Smoke");

var deer = new GameObject("Deer");
var animator = deer.AddComponent<Animator>();
deer.AddComponent<Deer>().deer = animator;
var flags = "Walking Backward Trotting Galloping Eating Lay Up Attack Jumping Died".Split(' ');

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ');
    if (line == "next")
        songs.changesound();
    else if (words[0] == "wait")
        for (int i = 0; i < int.Parse(words[1]) * 10; i++)
            Engine.Frame(0.1f);
    else
        Engine.Frame(0.1f, line.Where(char.IsDigit).Select(c => (KeyCode)c).ToArray());
    var p = spark.transform.position;
    var r = spark.transform.rotation;
    Console.WriteLine($"t={Time.time:0.0} | {string.Join(" ", Engine.scene.Select(o => o.name))} | {string.Join(" ", flags.Where(animator.GetBool))}" +
        $" | spark ({p.x}, {p.y}, {p.z}) ({r.x:0.00}, {r.y:0.00}, {r.z:0.00}) light {light.intensity:0.00}");
}
