using UnityEngine;

/// <summary>Counts the seconds played, which the level-complete ad waits on.</summary>
public class TestTimer : MonoBehaviour
{
    public static float time1;
    public static TestTimer instance;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        time1 += Time.deltaTime;
    }

    public void ResetTimer()
    {
        time1 = 0;
    }
}
