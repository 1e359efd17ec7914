using System.Collections;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController instance;
    public static Coroutine CameraMove;

    private void Awake()
    {
        instance = this;
    }

    public IEnumerator Zoom(Vector3 from, Vector3 to, float size, float time)
    {
        CameraMove = StartCoroutine(Move(from, to, size, time));
        yield return CameraMove;
        CameraMove = null;
    }

    private IEnumerator Move(Vector3 from, Vector3 to, float size, float time)
    {
        var cam = GetComponent<Camera>();
        var startSize = cam.orthographicSize;
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(from, to, t / time);
            cam.orthographicSize = startSize + (size - startSize) * t / time;
            yield return null;
        }
        transform.position = to;
        cam.orthographicSize = size;
    }
}
