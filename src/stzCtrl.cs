/*
 * Drives an enemy that dashes at the player once the player (or the Ayu position, when in use) is
 * within 2 units vertically. WorkAI moves a state through RunWait, Run, RunOver and AftWait back
 * to None, and damage interrupts any state. Horizontal motion comes only from ObjWStdRun, which
 * gets the facing value during Run and RunOver and 0.0 otherwise. Reaching 0 hp switches to Dnf,
 * after which Update does nothing more.
 */
using UnityEngine;
using System;

public class stzCtrl : BaseEnemy
{
    //ボードに滑り落ちるSE
    public GameObject seOnBoard;

    /// <summary>
    /// Set up in Start with force 30 and maximum speed 4.3, and stepped once per WorkAI call.
    /// </summary>
    private ObjWStdRun objWStdRun;

    private eMoveKind moveKind;
    private enum eMoveKind {
        None,
        RunWait,
        Run,
        RunOver,
        Dmg,
        AftWait,
        Dnf,
    }
    private static readonly float MAX_HP = 30;
    private static readonly float FORCE_RUN = 30.0f;
    private static readonly float SPEED_MAX = 4.3f;
    private static readonly float TIME_RUNWAIT = 0.5f;
    private static readonly float TIME_RUNOVER = 0.95f;
    private static readonly float TIME_ANM_DMG = 0.35f;
    private static readonly float TIME_AFTWAIT = 0.5f;
    /// <summary>
    /// Shared countdown for the current state's duration, decremented after WorkAI each frame.
    /// </summary>
    private float timerWait;
    /// <summary>
    /// Recomputed every frame before the state is handled.
    /// </summary>
    private bool flagPLY;
    void Start()
    {
        Init(MAX_HP);
        scObjShake = Camera.main.GetComponent<ObjShake>();
        objWStdRun = this.GetComponent<ObjWStdRun>();
        objWStdRun.Init(FORCE_RUN, SPEED_MAX);
    }
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            // Dnf ends everything: WorkAI, WorkStdRun and the timer stop running.
            if (moveKind != eMoveKind.Dnf)
            {
                if (hp <= 0)
                {
                    moveKind = eMoveKind.Dnf;
                }
                else
                {
                    WorkAI();
                }
            
                if (timerWait > 0)
                {
                    timerWait -= Time.deltaTime;
                }
            }
        }
    }
    private void WorkAI()
    {
        //ダメージ
        if (FlagDmg)
        {
            FlagDmg = false;
            moveKind = eMoveKind.Dmg;
            timerWait = TIME_ANM_DMG;
        }
        else
        {
            if (CheckPosPLY())
            {
                flagPLY = true;
            }
            else
            {
                flagPLY = false;
            }
            if (moveKind == eMoveKind.None)
            {
                if (flagPLY)
                {
                    moveKind = eMoveKind.RunWait;
                    Instantiate(seOnBoard, this.transform.parent);
                    // Faces the player at the start of the windup and again every RunWait frame.
                    seObjPLSeek.OrientedPlayer();
                    animator.SetTrigger(AnmTrg.AtkTrigger);
                    timerWait = TIME_RUNWAIT;
                }
                else
                {
                    WorkAI2();
                }
            }
            else if (moveKind == eMoveKind.RunWait)
            {
                if (timerWait <= 0)
                {
                    moveKind = eMoveKind.Run;
                }
                //視線の向き
                seObjPLSeek.OrientedPlayer();
            }
            else if (moveKind == eMoveKind.Run)
            {
                // The run continues only while CheckPlayerFind(true) holds and the target stays
                // within the vertical band. It then keeps driving for 0.95 s in RunOver.
                if (!seObjPLSeek.CheckPlayerFind(true) || !flagPLY)
                {
                    moveKind = eMoveKind.RunOver;
                    timerWait = TIME_RUNOVER;
                }
            }
            else if (moveKind == eMoveKind.RunOver)
            {
                if (timerWait <= 0)
                {
                    moveKind = eMoveKind.AftWait;
                    timerWait = TIME_AFTWAIT;
                }
            }
            else if (moveKind == eMoveKind.Dmg)
            {
                if (timerWait <= 0)
                {
                    moveKind = eMoveKind.AftWait;
                    timerWait = TIME_AFTWAIT;
                }
            }
            else if (moveKind == eMoveKind.AftWait)
            {
                if (timerWait <= 0)
                {
                    moveKind = eMoveKind.None;
                }
            }
        }
        // Run and RunOver pass the facing value objData.FlagLR; every other state passes 0.0.
        if (moveKind == eMoveKind.Run || moveKind == eMoveKind.RunOver)
        {
            objWStdRun.WorkStdRun(objData.FlagLR);
        }
        else
        {
            objWStdRun.WorkStdRun(0.0f);
        }
    }

    private void WorkAI2()
    {
        // Only in Stage6, area 1, left of x -2.5 while no target is in the band: the enemy turns
        // away from left and enters Run directly. With flagPLY false, the next frame moves it to
        // RunOver, giving a short dash.
        if (GameInfo.StageNum == GameInfo.SNum.Stage6 &&
            GameInfo.AreaNum == 1 &&
            this.transform.position.x < -2.5f)
        {
            if (objData.FlagLR == ObjData.FLAG_LEFT)
            {
                objData.SetTurn();
            }
            moveKind = eMoveKind.Run;
        }
    }
    /// <summary>
    /// プレーヤーとあゆ座標取得
    /// </summary>
    private Vector2 GetPosPL()
    {
        Vector2 plPos;
        if (seObjPLSeek.ChackUseAyu())
        {
            plPos = seObjPLSeek.GetAyuPos();
        }
        else
        {
            plPos = seObjPLSeek.GetPLPos();
        }
        return plPos;
    }
    /// <summary>
    /// プレーヤーとあゆの位置が同じか確認
    /// </summary>
    private bool CheckPosPLY()
    {
        bool ret = false;
        Vector2 plPos = GetPosPL();
        // Example: enemy at y 0 with the target at y -1.5 gives true; with the target at y -2.5 it
        // gives false.
        if (Math.Abs(this.transform.position.y - plPos.y) <= 2.0f)
        {
            ret = true;
        }
        return ret;
    }
}
