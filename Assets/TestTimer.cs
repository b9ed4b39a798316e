using UnityEngine;

/// <summary>
/// Play timer that lives across scene loads and counts whole seconds.
/// </summary>
public class TestTimer : MonoBehaviour {
    
    public static int time1 = 60;

	public static TestTimer instance;
	void Start () {
		// A second copy, made when its scene loads again, goes; the first timer keeps counting.
		if (instance != null && instance != this) { Destroy(gameObject); return; }
		instance = this;
		DontDestroyOnLoad(gameObject);
        InvokeRepeating("Timer", 1, 1);
	}

	public void Timer () {
        time1 ++;
		
	}
    void Update() {
    }
    public void ResetTimer() {
        // Cancelling first keeps the count from rising twice per second after a reset.
        CancelInvoke("Timer");
        time1 = 0;
        InvokeRepeating("Timer", 1, 1);
    }
}
