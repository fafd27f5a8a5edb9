/*
 * Builds a row of SpawnPointSlaveSingle objects and gives each one its own share of the spawn
 * rate. Awake seeds RandomNumber and, only if activation is already true, creates wave_amount
 * slaves. They are spaced evenly from -wave_vector.x to +wave_vector.x at wave_vector's y and z.
 * Each slave gets a delay range scaled by a cosine-shaped multiplier taken from its x position.
 * Update keeps the static deltaTime tied to the worm's current speed ratio.
 */
using UnityEngine;

public class SpawnPointMasterSingle : MonoBehaviour {
	public string lineName = "line___";
	
	public Vector3 wave_vector = new Vector3(60, 0, 100); // default: (60, 0, 100) 
    public int wave_amount = 10; // default: 10
    public Vector2 wave_sps = new Vector2(0.5f, 1); // default: (0.5, 1)
    public Vector3 wave_distribution = new Vector3(0.1f, 1, 0.1f); // default: (0.1, 1, 0.1)

	public static float deltaTime = 0.1f;

	public bool activation = false;
	public int patternCollectionNumer = 0;

	private SpawnPointSlaveSingle[] wave_;

	// Use this for initialization
	void Awake () {
		RandomNumber.Init ();
		if(activation){
			wave_ = new SpawnPointSlaveSingle[wave_amount];
			createWave();
		}
	}

	void createWave(){
		// The wave_amount points are spread evenly over the full width, so the first lands at -x
		// and the last at +x. With the defaults, 120 / 9 gives a spacing of about 13.33.
		float shift = (2 * wave_vector.x) / (wave_amount - 1);

        for (int i = 0; i < wave_.Length; i++) {
            wave_[i] = (new GameObject("spawnpoint_" + lineName + "_n_" + (1 + i)).AddComponent(typeof(SpawnPointSlaveSingle)) as SpawnPointSlaveSingle);
            
            float _x_ = -wave_vector.x + i * shift;
            wave_[i].transform.position = new Vector3(_x_, wave_vector.y, wave_vector.z);
            
            float dM = 1f;
            // The multiplier eases along a half cosine from wave_distribution.x at the left edge
            // to .y at the centre, then to .z at the right edge. Each half picks its branch so the
            // cosine runs the right way. With the default (0.1, 1, 0.1), edge slaves get delays
            // one tenth as long as the centre slave's.
            if (_x_ < 0) {
                if (wave_distribution.x < wave_distribution.y) {
                    dM = (Mathf.Cos(-(_x_ / wave_vector.x) * Mathf.PI) + 1) / 2 * (wave_distribution.y - wave_distribution.x) + wave_distribution.x;
                } else {
                    dM = (Mathf.Cos(-(_x_ / wave_vector.x) * Mathf.PI + Mathf.PI) + 1) / 2 * (wave_distribution.x - wave_distribution.y) + wave_distribution.y;
                }
            } else {
                if (wave_distribution.y < wave_distribution.z) {
                    dM = (Mathf.Cos(-(_x_ / wave_vector.x) * Mathf.PI + Mathf.PI) + 1) / 2 * (wave_distribution.z - wave_distribution.y) + wave_distribution.y;
                } else {
                    dM = (Mathf.Cos(-(_x_ / wave_vector.x) * Mathf.PI) + 1) / 2 * (wave_distribution.y - wave_distribution.z) + wave_distribution.z;
                }
            }
            
            wave_[i].EnemyPatterns = patternCollectionNumer;
            wave_[i].Shift = shift;
            wave_[i].DelayMultiplication = dM;
            // The range is multiplied by wave_amount so that each slave spawns at 1/wave_amount of
            // the rate and the whole row adds up to about wave_sps. With the defaults, each
            // slave's base range is 10 to 20.
            wave_[i].MinMaxDelay = new Vector2(1 / wave_sps.y * wave_amount, 1 / wave_sps.x * wave_amount);
        }
	}
	
	// Update is called once per frame
	void Update () {
		deltaTime = Time.deltaTime * Worm.currentSpeed/Worm.maxSpeed;
	}
    
    void OnDrawGizmos() {
        Gizmos.DrawIcon(transform.position, "spawnpointM", false);
    }
}
