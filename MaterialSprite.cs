/*
 * Fills a material card display from a MaterialBase: frame by star, lit star icons, name, optional
 * count and the animated icon. The two-argument Init stores the index and material and then runs
 * the parameterless Init, which needs material set first. The icon is built through
 * MaterialManager.instacne, so that manager must already exist.
 */
using UnityEngine;
using EasyMotion2D;

public class MaterialSprite : DisplaySpirit
{
    public GameObject goldFrame;
    public GameObject silverFrame;
    public GameObject copperFrame;

    public GameObject[] stars;

    public SpriteText nameText;
    public SpriteText countText;
    public SpriteAnimation animation;

    public MaterialBase material;

    public UIButton mask;

    public void Init(string _index, MaterialBase _material)
    {
        index = _index;
        material = _material;

        Init();

    }

    public override void Init()
    {
        // Star 2 or lower shows the copper frame, 3 silver and above 3 gold.
        if (material.star <= 2)
        {
            copperFrame.SetActive(true);
            goldFrame.SetActive(false);
            silverFrame.SetActive(false);
        }
        else if (material.star == 3)
        {
            copperFrame.SetActive(false);
            goldFrame.SetActive(false);
            silverFrame.SetActive(true);
        }
        else if (material.star > 3)
        {
            copperFrame.SetActive(false);
            goldFrame.SetActive(true);
            silverFrame.SetActive(false);
        }

        // Turns off all five star icons, then lights the first star-many, so stars needs at least
        // five entries and star must not exceed that count.
        for (int i = 0; i < 5; i++)
        {
            stars[i].SetActive(false);
        }
        for (int i = 0; i < material.star; i++)
        {
            stars[i].SetActive(true);
        }

        // countText may be left unassigned here, but RefreshNum writes to it without this check.
        if (countText != null)
        {
            countText.Text = "x" + material.Num;
        }

        nameText.Text = material.name;
        // Shrinks the icon to 0.3 on x and y, with z set to 0.
        MaterialManager.instacne.CreateMaterial(animation, new Vector3(0.3f, 0.3f, 0), material);
    }

    public void RefreshNum(int _num)
    {
        countText.Text = "x" + _num;
    }
}
