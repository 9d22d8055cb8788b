/*
 * Coroutine PlayLogoAnims plays every clip of logoAnims in array order, waiting each clip's
 * endTime in seconds before starting the next. It then hides maskBG and hands off to
 * LogoScene.instance.PlayTitleAnim.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

public class LogoAnimManager : MonoBehaviour
{
    public SpriteAnimation logoAnims;

    public GameObject maskBG;

    void Awake()
    {

    }

    IEnumerator PlayLogoAnims()
    {
        SpriteAnimationClip [] anims = logoAnims.animations;

        string animName = string.Empty;

        for (int i = 0; i < anims.Length;i++ )
        {
            animName = anims[i].name;

            logoAnims.Play(animName);

            yield return new WaitForSeconds(logoAnims.animationStates[animName].endTime);

            animName = string.Empty;
        }

        maskBG.SetActive(false);

        LogoScene.instance.PlayTitleAnim();
    }




}
