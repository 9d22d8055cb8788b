/*
 * Loads all material definitions from the "Weapon/MaterialInfo" XML once, on the first Instance()
 * call, and keys them by id. Lookups return clones, so callers never change the cached entries.
 * Save ids are split into a four-character id and a trailing count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 素材卡数据读取类
/// </summary>
public class MaterialReader {
	
	private static MaterialReader instance;
	
	private Dictionary<string, MaterialBase> materialDic;
	
	public MaterialReader()
	{
		materialDic = new Dictionary<string, MaterialBase>();
		List<MaterialBase> _list = EntityTool.XML2Entity<List<MaterialBase>>("Weapon/MaterialInfo");
		foreach (MaterialBase _base in _list)
		{
			_base.Init();
			// Dictionary.Add throws if two XML entries share an id.
			materialDic.Add(_base.id, _base);
		}
	}
	
	public static MaterialReader Instance()
	{
		if (instance == null)
		{
			instance = new MaterialReader();
		}
		return instance;
	}
	
	/// <summary>
	/// 必须复制对象，因为不能改动配置的数据，不管在内存还是数据库
	/// </summary>
	public MaterialBase GetMaterialById(string _id){
		if(materialDic.ContainsKey(_id)){
			return materialDic[_id].Clone();
		}else{
			Debug.LogError("该素材卡ID不存在！" + _id);
			return null;
		}
	}
	
	public MaterialBase GetMaterialBySaveId(string _id){
		// "21023" gives id "2102" and count 3; for "2102" alone the suffix is empty, int.Parse
		// throws, and the count stays 1.
		string _realId = _id.Substring(0,4);
		int _num = 1;
		try{
            _num = int.Parse(_id.Substring(4));
        } catch {
            _num = 1;
        }
        MaterialBase material = GetMaterialById(_realId);
		material.Num = _num;
		return material;
	}
}
