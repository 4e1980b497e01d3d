/*
 * Jitters the object's position at random for a set time using a coroutine. DamegeShake and
 * EventShake map an impact level to a duration and magnitude. Event shakes are stronger and snap
 * back to the starting position afterwards; none does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ObjShake : MonoBehaviour
{
    //------------------------------------
    public enum Impacts{
        none,
        low,
        mid,
        high,
    }
    //------------------------------------
    public void DamegeShake(Impacts impact)
    {
        if( impact == Impacts.low){
            Shake(0.1f, 0.015f, false);
        }
        else if (impact == Impacts.mid){
            Shake(0.2f, 0.03f, false);
        }
        else if (impact == Impacts.high){
            Shake(0.3f, 0.05f, false);
        }
    }
    public void EventShake(Impacts impact)
    {
        if( impact == Impacts.low){
            Shake(0.1f, 0.02f, true);
        }
        else if (impact == Impacts.mid){
            Shake(0.2f, 0.04f, true);
        }
        else if (impact == Impacts.high){
            Shake(0.3f, 0.06f, true);
        }
    }


    // ダメージ時/イベント時シェイク
    public void Shake(float duration, float magnitude, bool returnFirstPos)
    {
        StartCoroutine(DoShake(duration, magnitude, returnFirstPos));
    }

    private IEnumerator DoShake(float duration, float magnitude, bool returnFirstPos)
    {
        Vector3 firstPos = new Vector3(
            transform.position.x,
            transform.position.y,
            transform.position.z
        );

        float elapsed = 0f;
        // Each frame adds its offset to the current position, not the start, so offsets build up;
        // without returnFirstPos the object ends up somewhere off its original spot.
        while (elapsed < duration){

            // Each axis offset lies within plus or minus magnitude.
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;

            Vector3 work = transform.position;
            transform.position = new Vector3(
                work.x + x,
                work.y + y,
                work.z
            );

            // Unscaled time keeps the shake running even when Time.timeScale is zero. Example: 0.2
            // s at 60 fps is about 12 frames.
            elapsed += Time.unscaledDeltaTime;
            yield return null;
        }

        if(returnFirstPos){
            transform.position = new Vector3(
                firstPos.x,
                firstPos.y,
                firstPos.z
            );
        }
    }
}
