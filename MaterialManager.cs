/*
 * Builds and plays the animated icon for a material card from a per-type array of template clips.
 * Awake registers the singleton and creates the clip cache, so it must run before any
 * CreateMaterial call. Both CreateMaterial overloads clear the target animation, scale it, fetch a
 * clip by id, add it and play it. A clip is cached by id the first time it is built, and later
 * requests get a duplicate of the cached clip.
 */
using UnityEngine;
using EasyMotion2D;
using System.Collections.Generic;

public class MaterialManager: MonoBehaviour{

    public static MaterialManager instacne;

    void Awake()
    {
        instacne = this;
        clipPool = new Dictionary<string, SpriteAnimationClip>();
    }

    public SpriteAnimation materialSprite;
    public SpriteAnimationClip[] masterClips;
    private Dictionary<string, SpriteAnimationClip> clipPool;

    public void CreateMaterial(SpriteAnimation _anim, Vector3 _scale, MaterialBase _material) {
        _anim.Clear();
        _anim.transform.localScale = _scale;
        SpriteAnimationClip _clip = createClipById(_material.id);
        _anim.AddClip(_clip);
        _anim.clip = _clip;
        _anim.Play();
    }

    public void CreateMaterial(SpriteAnimation _anim, Vector3 _scale, string _materialId) {
        _anim.Clear();
        _anim.transform.localScale = _scale;
        SpriteAnimationClip _clip = createClipById(_materialId);
        _anim.AddClip(_clip);
        _anim.clip = _clip;
        _anim.Play();
    }

    //主键是4位，前2位是大类型，比如61武器素材，53雷属性、52火属性、51冰属性、50木属性；第3位是索引，例如判断是雷还是火；第4位是星级
    public SpriteAnimationClip createClipById(string _id)
    {
        if (clipPool.ContainsKey(_id))
        {
            return SpriteAnimationClip.Duplicate(clipPool[_id],true);
        } else {
            return createClip(_id);
        }
    }

    private SpriteAnimationClip createClip(string _id) {
        if (_id.Length == 4)
        {// 例如2102
            int _primaryType = int.Parse(_id.Substring(0, 2));
            int _second = int.Parse(_id.Substring(2, 1));
            // The first two digits pick the template at index type minus one, so "2102" uses
            // masterClips[20]; the type must lie between 1 and masterClips.Length.
            SpriteAnimationClip _clip = SpriteAnimationClip.Duplicate(masterClips[_primaryType-1],true);
            foreach (SpriteAnimationComponent _anim in _clip.subComponents)
            {
                // Shows the "main" component and any component whose name starts with "level_"
                // plus the third digit, hiding all others; for "2102" that is names starting with
                // "level_0".
                if (_anim.name.Equals("main"))
                {
                    _anim.visible = true;
                }
                else if (_anim.name.StartsWith("level_" + _second))
                {
                    _anim.visible = true;
                }
                else
                {
                    _anim.visible = false;
                }
            }
            _clip.Init(true);
            // Dictionary.Add throws on an existing key, but createClipById reaches here only for
            // an id not yet cached.
            clipPool.Add(_id, _clip);
            return _clip;
        } else {
            // Ids that are not four characters long give null and are not cached.
            return null;
        }
    }
}
