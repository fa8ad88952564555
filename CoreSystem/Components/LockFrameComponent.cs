namespace CoreSystem.Components {
	using UnityEngine;

	///<summary>
	///Component that manages the game loop frame rate.
	///</summary>
	[AddComponentMenu("SylaNo/Basis/LockFrameComponent")]
	public class LockFrameComponent : MonoBehaviour {

	    ///<summary>Platform filter.</summary>
	    [HideInInspector()]
	    [SerializeField()]
	    public int platform = 0;

	    ///<summary>The frame rate of the game loop.</summary>
	    public float lockFrameRate = 30f;


	    ///<summary>The reduce percentage of the CPU.</summary>
	    public float reduceCpuPercentage = 0.1f;

	    ///<summary>Max frame update delay time record count.</summary>
	    public int queueMaxCount = 20;

	    ///<summary>True if using sleep function.</summary>
	    public bool usingSleep = true;


	    private float m_LastFrameTime = 0f;
	    private System.Collections.Generic.List<float> m_FrameDelays = new System.Collections.Generic.List<float>();


	    void Start() {
	        m_LastFrameTime = GetCurrentTimeInSec();
	    }

	    void Update() {

	        // Platform filter.
	        var platFlags = 1 << (int) Application.platform;
	        // platform is a bit mask indexed by the RuntimePlatform value; a zero mask disables
	        // limiting everywhere.
	        if ((platform & platFlags)==0)
	            return;

	        // Calc the frame average of the delay time.
	        float totalDelay = 0f;
	        for (int i=0;;i++) {
	            if (i >= this.m_FrameDelays.Count)
	                break;
	            totalDelay += this.m_FrameDelays[i];
	        }
	        float everageDelay = 0f;
	        if (this.m_FrameDelays.Count != 0) {
	            everageDelay = totalDelay / this.m_FrameDelays.Count;
	        }
	        // Averages over 0.1 seconds are treated as stalls: history is dropped and the wait is
	        // based on 0.1.
	        if (everageDelay > 0.1f) {
	            // When frame interval more than 0.1s, should not to record.
	            this.m_FrameDelays.Clear();
	            everageDelay = 0.1f;
	        } else if (everageDelay < 0f) {
	            everageDelay = 0f;
	        }

	        // calc how time need to mit.
	        float targetTime = 1f / Mathf.Max(lockFrameRate, 10f);
	        // Example: lockFrameRate 30 gives about 0.0333 target; an average delay of 0.02 leaves
	        // a wait of about 0.0133.
	        float mitTime = targetTime - everageDelay;

	        // When frames already run slower than the target, still wait a fraction of the
	        // average, e.g. 0.05 times 0.1 gives 0.005.
	        if (mitTime < 0f) {
	            // When frame delay is too slow, mit some time by CPU percentage.
	            mitTime = everageDelay * this.reduceCpuPercentage;
	        }

	        // Calc current interval time.
	        var delta = GetCurrentTimeInSec() - this.m_LastFrameTime;

	        // mit the time, reduce device CPU percentage.
	        var lastTime = GetCurrentTimeInSec();
	        // Busy-waits on the main thread; Sleep(0) only yields the rest of the time slice.
	        for (;;) {
	            var offset = GetCurrentTimeInSec() - lastTime;
	            if (offset >= mitTime)
	                break;
	            if (this.usingSleep)
	                System.Threading.Thread.Sleep(0);
	        }

	        // record the delay
	        for (;;) {
	            // Keeps at most queueMaxCount entries by dropping the oldest; a count of zero or
	            // less leaves one entry after the add.
	            if (this.m_FrameDelays.Count < this.queueMaxCount)
	                break;
	            this.m_FrameDelays.RemoveAt(0);
	        }
	        this.m_FrameDelays.Add(delta);

	        // record the last time.
	        this.m_LastFrameTime = GetCurrentTimeInSec();
	    }

	    private float GetCurrentTimeInSec() {
	        return Time.realtimeSinceStartup;
	    }
	}
}
