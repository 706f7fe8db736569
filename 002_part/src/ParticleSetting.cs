/*
 * Gives a spawned object a timed lifetime: Start stamps the spawn time, shifts it by
 * PositionOffset and may randomize its rotation. Update then fades any attached Light and, after
 * LifeTime seconds, spawns SpawnEnd at its pose and destroys it.
 */
using System;
using UnityEngine;

[Serializable]

public partial class ParticleSetting : MonoBehaviour
{
    public float LightIntensityMult, LifeTime;
    public Vector3 PositionOffset;
    public bool RandomRotation;
    public GameObject SpawnEnd;
    float spawnTime;

    public ParticleSetting()
    {
        // Light intensity drops 0.5 per second by default; with LifeTime 1, an intensity of 2 ends
        // near 1.5.
        LightIntensityMult = -0.5f;
        LifeTime = 1;
    }

    public void Start()
    {
        spawnTime = Time.time;

        this.gameObject.transform.position = this.gameObject.transform.position +PositionOffset;

        if (RandomRotation)
        {
            Quaternion rotation = this.gameObject.transform.rotation;
            // x, y and z each come from a separate random rotation, and w is kept.
            rotation.x = UnityEngine.Random.rotation.x;
            this.gameObject.transform.rotation = rotation;

            Quaternion rotation1 = this.gameObject.transform.rotation;
            rotation1.y = UnityEngine.Random.rotation.y;
            this.gameObject.transform.rotation = rotation1;

            Quaternion rotation2 = this.gameObject.transform.rotation;
            rotation2.z = UnityEngine.Random.rotation.z;
            this.gameObject.transform.rotation = rotation2;
        }

    }

    public void Update() {
        if (Time.time > spawnTime+LifeTime) {
            if (SpawnEnd)
            {
                Instantiate(SpawnEnd, transform.position, transform.rotation);
            }

            // Destroy takes effect after this frame, so the light step below still runs once more.
            Destroy(this.gameObject);
        }

        if (this.gameObject.GetComponent<Light>())
            GetComponent<Light>().intensity = GetComponent<Light>().intensity + LightIntensityMult*Time.deltaTime;

    }
}
