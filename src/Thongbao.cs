/*
 * Announces achievements: each Update compares the MotoState distance, kill, nitro and coin
 * counters against fixed ascending thresholds, and when one is reached it writes the goal into the
 * Thongbao label, advances that track's static index, saves it with ES2.Save and starts the
 * slide-in. FixedUpdate slides this sprite from x = -180 to 0, holds it for two seconds and slides
 * it back out.
 */
using UnityEngine;

public class Thongbao : MonoBehaviour {

    /// <summary>
    /// Index of the next threshold in kill, nitro and coin; static so progress outlives this
    /// object, as stateDistance does for distance.
    /// </summary>
    public static int stateKill;
    public static int stateNitro;
    public static int stateCoin;
    bool hien;
    float timeDem;

	int[] distance = new int[9]{
		1000,
		3000,
		5000,
		8000,
		12000,
		15000,
		20000,
		25000,
		30000
	};
	int[] kill = new int[6]{
		50,
		100,
		200,
		500,
		700,
		1000
	};

	int[] nitro = new int[6]{
		50,
		100,
		300,
		500,
		1000,
		2000
	};

	int[] coin = new int[6]{
		100,
		200,
		500,
		1000,
		3000,
		5000
	};

	public static int stateDistance = 0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The length check ends a track after its last threshold. Each track advances at most one
		// step per frame, so a jump from 0 to 3500 m announces 1000 m and 3000 m on consecutive
		// frames, leaving the later text.
		if (Thongbao.stateDistance < distance.Length && MotoState.distance >= distance[Thongbao.stateDistance]) {
            GameObject.Find("Thongbao").GetComponent<dfLabel>().Text = "Run " + distance[Thongbao.stateDistance] + " m";
            Thongbao.stateDistance++;
            ES2.Save(Thongbao.stateDistance, "achistateDistance?encrypt=true&password=PASSWORD_PLACEHOLDER");

               // Resetting to -180 and zeroing timeDem restarts the animation even if a notice is
               // already showing.
               hien = true;
               this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(-180,this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
              timeDem = 0;
        }
		if (stateKill < kill.Length && MotoState.kill >= kill[stateKill]) {
            GameObject.Find("Thongbao").GetComponent<dfLabel>().Text = "Kill " + kill[stateKill] + " motors";
            stateKill ++;
            ES2.Save(stateKill, "achistateKill?encrypt=true&password=PASSWORD_PLACEHOLDER");

            hien = true;
            this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(-180, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
            timeDem = 0;
        }
		if (stateNitro < nitro.Length && MotoState.nitro >= nitro[stateNitro]) {
            GameObject.Find("Thongbao").GetComponent<dfLabel>().Text = "Collect " + nitro[stateNitro] + " nitro";
            stateNitro ++;
            ES2.Save(stateNitro, "achistateNitro?encrypt=true&password=PASSWORD_PLACEHOLDER");

            hien = true;
            this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(-180, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
            timeDem = 0;
        }
		if (stateCoin < coin.Length && MotoState.coin >= coin[stateCoin]) {
            GameObject.Find("Thongbao").GetComponent<dfLabel>().Text = "Collect " + coin[stateCoin] + " coins";
            stateCoin++;
            ES2.Save(stateCoin, "achistateCoin?encrypt=true&password=PASSWORD_PLACEHOLDER");

            hien = true;
            this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(-180, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
            timeDem = 0;
        }
        
	}
    void FixedUpdate()
    {
        if (hien)
        {
            // At 270 units per second the 180-unit slide takes about 0.67 s each way.
            this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(this.gameObject.GetComponent<dfSprite>().RelativePosition.x + Time.deltaTime * 270, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
            if (this.gameObject.GetComponent<dfSprite>().RelativePosition.x >= 0)
            {
                this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(0, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
                // timeDem grows only while the sprite sits at 0, so the two-second hold starts
                // after it fully arrives.
                timeDem += Time.deltaTime;
                if (timeDem >= 2)
                {
                    hien = false;
                }
            }
        }
        else
        {
            if (this.gameObject.GetComponent<dfSprite>().RelativePosition.x > -180)
            this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(this.gameObject.GetComponent<dfSprite>().RelativePosition.x - Time.deltaTime * 270, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
            else
                this.gameObject.GetComponent<dfSprite>().RelativePosition = new Vector2(-180, this.gameObject.GetComponent<dfSprite>().RelativePosition.y);
        }

    }
}
