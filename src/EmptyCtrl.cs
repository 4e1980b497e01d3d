using UnityEngine;

public class EmptyCtrl : MonoBehaviour
{
    private static readonly float TIME_END = 0.95f;

    private Renderer myRend;
    private Color alpha;
    private float timerF;
    private float timerSts;

    void Start()
    {
        myRend = GetComponent<Renderer>();
    }

    void Update()
    {
        // The object stays fully visible for 0.95 s and then fades out.
        if (timerSts > TIME_END)
        {
            if (WorkFadeOut() == true)
            {
                DestroyImmediate(this.gameObject);
            }
        }

        timerSts += Time.deltaTime;
    }
    private bool WorkFadeOut()
    {
        bool retFlag = false;

        // timerF is never set here, so the fade is measured from time 0 rather than from the
        // moment it starts; once Time.time is past 0.1 the alpha is already 0 or less and the
        // object is destroyed at the first check.
        alpha.a = 1f - (Time.time - timerF) / 0.1f;
        myRend.material.color = new Color(1, 1, 1, alpha.a);
        if (alpha.a <= 0) { retFlag = true; }

        return (retFlag);
    }
}
