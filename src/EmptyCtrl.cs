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

        // timerF records when the fade starts (Time.time is past 0.95 s then, never 0); the
        // alpha falls from 1 to 0 over 0.1 s from that moment.
        if (timerF == 0f) { timerF = Time.time; }
        alpha.a = 1f - (Time.time - timerF) / 0.1f;
        myRend.material.color = new Color(1, 1, 1, alpha.a);
        if (alpha.a <= 0) { retFlag = true; }

        return (retFlag);
    }
}
