using UnityEngine;

public class EfcDnfStarCtrl : MonoBehaviour
{
    private const float DISTANCE_LAST = 2.5f;
    private const float SCALE_LAST = 1.0f;

	Renderer myRend;
    Vector2 posCoef;
    float timeDel;

    float timer;

    //------------------------------------------------------------------------
    public void Init(Vector2 coef, float _timeDel)
    {
		myRend = GetComponent <Renderer>(); 

        posCoef = coef;
        timeDel = _timeDel;
    }
    
    // Update is called once per frame
    void Update () {
		if(timer < timeDel)
        {
            // rateLeft runs from 1 down toward 0 over timeDel, so the star starts opaque and
            // fades; timeDel must be nonzero or this divides by zero.
            float rateLeft = (timeDel - timer) / timeDel;
            float coefWk = 1.0f - rateLeft;

            // Position grows linearly to 2.5 times posCoef; e.g. halfway through with coef (1,0)
            // the star sits at x = 1.25.
            float xx = coefWk * DISTANCE_LAST * posCoef.x;
            float yy = coefWk * DISTANCE_LAST * posCoef.y;
            transform.localPosition = new Vector3(xx, yy, transform.localPosition.z);

            float sca = coefWk * SCALE_LAST;
            // Clamped so the star is never scaled below 0.1 on the first frames.
            if (sca < 0.1f) { sca = 0.1f; }
            transform.localScale = new Vector3(sca, sca, 1.0f);

            myRend.material.color = new Color(1.0f, 1.0f, 1.0f, rateLeft);

        
            // Once timer reaches timeDel the star stops updating and stays at its last frame.
            timer += Time.deltaTime;
        }
    }

}
