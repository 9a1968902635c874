// Small replacement of the iTween tween plugin (not iTween's code): only the position shake the
// game uses, on the game clock.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 origin;
    Vector3 amount;
    float timeLeft;

    /// <summary>For time seconds the object jumps at random within amount of where it was, then goes back there.</summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween shake = target.AddComponent<iTween>();
        shake.origin = target.transform.position;
        shake.amount = amount;
        shake.timeLeft = time;
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            transform.position = origin;
            DestroyImmediate(this);
            return;
        }
        transform.position = origin + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
    }
}
