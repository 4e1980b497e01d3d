/*
 * Shows the clear banner on a UI canvas. SetClrImage reveals one of four images, chosen by
 * SysData.ThisData.Troubleshooter, together with a shared text image, and fires that image's
 * animator trigger. ClrAllImage hides all five again, and the two ring objects are only handed out
 * through getters.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClrCtrl : MonoBehaviour
{
    public Image goImageClr01;
    public Image goImageClr02;
    public Image goImageClr03;
    public Image goImageClr04;
    public Image goImageClrText;

    public GameObject goClrRing;
    public GameObject goMissRing;

	// Start is called before the first frame update
	void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetClrImage()
    {
        // Values 0 to 3 select goImageClr01 to goImageClr04; any other value changes no image and
        // fires no animation.
        if (SysData.ThisData.Troubleshooter == 0)
        {
            goImageClr01.enabled = true;
            goImageClrText.enabled = true;
            goImageClr01.GetComponent<Animator>().SetTrigger(AnmTrg.EvtTrigger);
        }
        else if (SysData.ThisData.Troubleshooter == 1)
        {
            goImageClr02.enabled = true;
            goImageClrText.enabled = true;
            goImageClr02.GetComponent<Animator>().SetTrigger(AnmTrg.EvtTrigger);
        }
        else if (SysData.ThisData.Troubleshooter == 2)
        {
            goImageClr03.enabled = true;
            goImageClrText.enabled = true;
            goImageClr03.GetComponent<Animator>().SetTrigger(AnmTrg.EvtTrigger);
        }
        else if (SysData.ThisData.Troubleshooter == 3)
        {
            goImageClr04.enabled = true;
            goImageClrText.enabled = true;
            goImageClr04.GetComponent<Animator>().SetTrigger(AnmTrg.EvtTrigger);
        }
    }

    /// <summary>
    /// Only the Image components are disabled; the ring objects are left as they are.
    /// </summary>
    public void ClrAllImage()
    {
        goImageClr01.enabled = false;
        goImageClr02.enabled = false;
        goImageClr03.enabled = false;
        goImageClr04.enabled = false;
        goImageClrText.enabled = false;
    }

    public GameObject GetGOClearRing() { return goClrRing; }
    public GameObject GetGOMissRing() { return goMissRing; }
}
