using UnityEngine;
using System.Collections;

/// <summary>
/// A dropped element: it flies under gravity, turning, then blinks and goes back to the pool inactive.
/// </summary>
public class RealParticles : MonoBehaviour
{
    float gravity = 9.81f;
    float blinkTime = 0.2f;

    public void DropIt(Vector3 power, Vector3 rot, float blinkTimer, int blinks)
    {
        StartCoroutine(Drop(power, rot, blinkTimer, blinks));
    }

    IEnumerator Drop(Vector3 velocity, Vector3 rot, float blinkTimer, int blinks)
    {
        MeshRenderer mr = GetComponent<MeshRenderer>();
        for (float t = 0; t < blinkTimer + blinks * blinkTime; t += Time.deltaTime)
        {
            velocity = velocity - Vector3.up * (gravity * Time.deltaTime);
            transform.position = transform.position + velocity * Time.deltaTime;
            transform.rotation = transform.rotation * Quaternion.Euler(rot.x * Time.deltaTime, rot.y * Time.deltaTime, rot.z * Time.deltaTime);
            // Past blinkTimer the mesh is hidden in the first half of each blink.
            mr.enabled = t < blinkTimer || (t - blinkTimer) % blinkTime >= blinkTime / 2;
            yield return null;
        }

        mr.enabled = true;
        gameObject.SetActive(false);
    }
}
