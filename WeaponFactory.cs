/*
 * Builds Weapon objects from compact string identifiers. It draws on base weapons read once from
 * the WeaponInfo XML resource and on a weapon-to-skill map read from the WeaponSkill resource. The
 * constructor fills both tables, and Instance hands out one shared factory that it creates on
 * first use. CreateWeapon decodes a 14-character identifier, or hands shorter codes to
 * CreateWeaponByID, which yields a fresh level 1 weapon. Either path clones a pool entry, applies
 * color and star through WeaponInit, then attaches skill data when the weapon id has a mapping.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;
using System.Globalization;

public class WeaponFactory {
    //加载武器池        
    private Dictionary<string, Weapon> weaponPool;
    /// <summary>
    /// Maps a weapon id to its skill; a weapon id listed under several skills keeps the first one
    /// read.
    /// </summary>
    private Dictionary<string, WeaponSkillInfo> weaponSkillMapping;

    private static WeaponFactory instance;
    public WeaponFactory() {
        this.weaponPool = new Dictionary<string, Weapon>();
        this.weaponSkillMapping = new Dictionary<string, WeaponSkillInfo>();
        // Both dictionaries must exist before these loaders run, since each loader adds into them.
        this.LoadXMLInfo();
        this.GetWeaponSkillMapping();
    }

    /// <summary>
    /// Creates the shared factory on the first call, so both XML tables are parsed once and later
    /// calls reuse them.
    /// </summary>
    public static WeaponFactory Instance() {
        if (WeaponFactory.instance == null) {
            WeaponFactory.instance = new WeaponFactory();
        }
        return instance;
    }
    /// <summary>
    /// 通过ID直接从武器池返回武器，已初始化
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    private Weapon CreateWeaponByID(string _id) {
        // Only four-character codes are handled: two digits of weapon name, one color digit, one
        // star digit; null or any other length returns null.
        if (_id != null && _id.Length == 4) {
            try {
                WEAPON_NAME name = (WEAPON_NAME)(int)Enum.Parse(typeof(WEAPON_NAME), _id.Substring(0, 2));
                WEAPON_COLOR color = (WEAPON_COLOR)(int)Enum.Parse(typeof(WEAPON_COLOR), _id[2].ToString());
                int star = int.Parse(_id[3].ToString());
                // The pool key keeps the padded name and the star, with 0 in the color slot, so
                // all colors of one weapon and star share a base entry; for example "0523" gives
                // name 5, star 3 and key "0503", and color 2 is applied later by WeaponInit.
                string string_id = (((int)name) >= 10 ? ("" + (int)name) : ("0" + (int)name)) + "0" + star;
                // A key absent from the pool throws and lands in the catch below.
                Weapon returnWeapon = weaponPool[string_id].Clone();
                // A weapon built from a bare ID starts with zero po values, zero experience,
                // unlocked and skill level 1.
                returnWeapon.po1 = 0;
                returnWeapon.po2 = 0;
                returnWeapon.po3 = 0;
                returnWeapon.exp = 0;
                returnWeapon.locked = 0;
                returnWeapon.SkillLevel = 1;
                returnWeapon.WeaponInit(color, star, 1);
                //---加载技能---//
                WeaponSkillInfo skillinfo = new WeaponSkillInfo();
                // The lookup uses the id the weapon has after WeaponInit; without a mapping the
                // weapon gets an empty skill id.
                if (this.weaponSkillMapping.TryGetValue(returnWeapon.id, out skillinfo)) {
                    returnWeapon.skillId = skillinfo.id;
                    returnWeapon.maxSkilllevel = skillinfo.maxlv;
                    returnWeapon.skillinfo = new WeaponSkillInfo();
                    int nextSkillUpgradeNeedExp = 0;
                    // Skill info is computed from the finished weapon, so skill level must already
                    // be set; the next-upgrade cost passed out is not used.
                    returnWeapon.skillinfo = WeaponSkillCreater.CreateSkillByWeapon(returnWeapon, 0, false, out nextSkillUpgradeNeedExp).info;
                } else {
                    returnWeapon.skillId = string.Empty;
                }
                returnWeapon.SkillLevel = 1;
                return returnWeapon;
            } catch (Exception e) {
                Debug.LogError("武器ID出错：" + e);
                // Any parse failure or missing pool entry is logged, and the weapon is rebuilt
                // from the fixed ID "1111" instead.
                return CreateWeaponByID("1111");
            }

        }
        return null;
    }

    public Weapon CreateWeapon(string _identifier) {
        if (_identifier != null) {
            // Layout is name(2) color(1) star(1) level(2) exp(2) locked(1) po1 po2 po3 (1 each)
            // skill level(2); for example "05231245010203" gives name 5, color 2, star 3, level
            // 12, exp "45", unlocked, po 1/0/2 and skill level 3.
            if (_identifier.Length == 14) {
                //id+color+star+等级+至
                WEAPON_NAME name = (WEAPON_NAME)(int)Enum.Parse(typeof(WEAPON_NAME), int.Parse(_identifier.Substring(0, 2)).ToString());
                WEAPON_COLOR color = (WEAPON_COLOR)(int)Enum.Parse(typeof(WEAPON_COLOR), _identifier[2].ToString());
                int star = int.Parse(_identifier[3].ToString());
                int level = int.Parse(_identifier.Substring(4, 2));
                string exp = _identifier.Substring(6, 2);
                int locked = int.Parse(_identifier[8].ToString());
                int po1 = int.Parse(_identifier[9].ToString());
                int po2 = int.Parse(_identifier[10].ToString());
                int po3 = int.Parse(_identifier[11].ToString());
                int skilllevel = int.Parse(_identifier.Substring(12, 2));
                string string_id = (((int)name) >= 10 ? ("" + (int)name) : ("0" + (int)name)) + "0" + star;
                Weapon returnWeapon = weaponPool[string_id].Clone();
                returnWeapon.WeaponInit(color, star, level);
                // Experience stays a two-character string and is applied after WeaponInit has set
                // the level.
                returnWeapon.SetExpByPercent(exp);
                returnWeapon.locked = locked;
                returnWeapon.po1 = po1;
                returnWeapon.po2 = po2;
                returnWeapon.po3 = po3;
                //---加载技能---//
                WeaponSkillInfo weaponSkillInfo = new WeaponSkillInfo();
                // The saved skill level is applied only when a skill is mapped, and before
                // CreateSkillByWeapon so the skill info matches it; otherwise it resets to 1.
                if (this.weaponSkillMapping.TryGetValue(returnWeapon.id, out weaponSkillInfo)) {
                    returnWeapon.SkillLevel = skilllevel;
                    returnWeapon.skillId = weaponSkillInfo.id;
                    returnWeapon.maxSkilllevel = weaponSkillInfo.maxlv;
                    int nextSkillUpgradeNeedExp = 0;
                    returnWeapon.skillinfo = WeaponSkillCreater.CreateSkillByWeapon(returnWeapon, 0, false, out nextSkillUpgradeNeedExp).info;
                  
                } else {
                    returnWeapon.SkillLevel = 1;
                    returnWeapon.skillId = string.Empty;
                }
                return returnWeapon;
            } else if (_identifier.Length == 4) {
                return CreateWeaponByID(_identifier);
            } else {
                // Any other length keeps only the first four characters, so the saved level,
                // experience, lock, po values and skill level are dropped.
                return CreateWeaponByID(_identifier.Substring(0, 4));
            }
           
        }
        return null;
    }
    //读取静态武器数据
    private void LoadXMLInfo() {
        TextAsset ta = (TextAsset)Resources.Load("Weapon/WeaponInfo", typeof(TextAsset));
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(ta.text);
        XmlNodeList nodelists = xmldoc.SelectSingleNode("Weapons").ChildNodes;
        foreach (XmlNode node in nodelists) {
            // The exact type check skips comments, whitespace and other non-element nodes under
            // the root.
            if (typeof(XmlElement).Equals(node.GetType())) {
                XmlElement weaponElement = (XmlElement)node;
                string id = weaponElement.GetAttribute("id");
                Weapon weaponBase = new Weapon((WEAPON_NAME)(int.Parse(id.Substring(0, 2))));
                weaponBase.weaponType = (WEAPON_TYPE)(int)Enum.Parse(typeof(WEAPON_TYPE), weaponElement.GetAttribute("type"));
                weaponBase.id = id;
                weaponBase.name = weaponElement.GetAttribute("name");
                weaponBase.skillId = weaponElement.GetAttribute("skillid");
                weaponBase.kind = int.Parse(weaponElement.GetAttribute("kind"));
                weaponBase.star = int.Parse(weaponElement.GetAttribute("star"));
                weaponBase.rarity = int.Parse(weaponElement.GetAttribute("rarity"));
                weaponBase.describe = weaponElement.GetAttribute("describe");
                weaponBase.capacity = int.Parse(weaponElement.GetAttribute("capacity"));
                // Damage and reload time use the invariant culture so a '.' decimal reads the same
                // on any device locale; integer fields use the current culture.
                weaponBase.damage = float.Parse(weaponElement.GetAttribute("damage"), CultureInfo.InvariantCulture);
                weaponBase.rate = int.Parse(weaponElement.GetAttribute("rate"));
                weaponBase.reloadTime = float.Parse(weaponElement.GetAttribute("reloadtime"), CultureInfo.InvariantCulture);
                weaponBase.range = int.Parse(weaponElement.GetAttribute("range"));
                Dictionary<string, int> materialsDic = new Dictionary<string, int>();
                XmlNodeList materialsNodeList = node.ChildNodes;
                foreach (XmlNode materialsNode in materialsNodeList) {
                    if (materialsNode.Name.Equals("item")) {
                        XmlElement materialElement = (XmlElement)materialsNode;
                        try {
                            // Each child item maps a material id to the count in its text; a
                            // repeated id or non-numeric count throws here and that item is
                            // skipped.
                            materialsDic.Add(materialElement.GetAttribute("id"), int.Parse(materialElement.InnerText));
                        } catch { }
                    }
                }
                weaponBase.materials = materialsDic;
                // Weapon ids must be unique, since Add throws on a repeated key and stops the
                // load.
                weaponPool.Add(weaponBase.id, weaponBase);
            }
        }
    }




    public void GetWeaponSkillMapping() {
        List<WeaponSkillInfo> weaponSkillInfoList = EntityTool.XML2Entity<List<WeaponSkillInfo>>("Weapon/WeaponSkill");
        foreach (WeaponSkillInfo temp in weaponSkillInfoList) {
            // Every skill is also registered in the shared game data under its own id.
            GameRunningData.m_pIns.weaponSkillInfos.Add(temp.id, temp);
            // weaponId lists the weapon ids for this skill, separated by ';'.
            string[] weaponArray = temp.weaponId.Split(';');
            for (int i = 0; i < weaponArray.Length; i++) {
                try {
                    // An already mapped weapon id makes Add throw; the empty catch keeps the
                    // earlier skill and goes on.
                    weaponSkillMapping.Add(weaponArray[i], temp);
                } catch (Exception) {

                }
            }
        }
    }
}
