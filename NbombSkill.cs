/*
 * Runs a limited-use bomb button. Invoke_Release spends one stored bomb, saves the profile and
 * starts two coroutines together. NBombExplode plays a warning, slow motion and a camera shake,
 * then damages every live enemy and boss. cdProgress locks the button through iscd and refills
 * cdBar. With no bombs left, Invoke_Release pauses time and opens the shop instead, and the
 * blinking hint shows only while bombs remain.
 */
using UnityEngine;
using System.Collections;

public class NBombSkill : MonoBehaviour {
	
	public UIProgressBar cdBar;
	public SpriteText numText;
	public Animation bling;
	private bool iscd;
	
	public AudioSource audio;
	public AudioClip waring;
	public AudioClip explode;
	

	// Use this for initialization
	void Start () {
		iscd = false;
		cdBar.Value = 1;
		numText.Text = "x" + GameRunningData.m_pIns.userInfo.NBombNum;
		if( GameRunningData.m_pIns.userInfo.NBombNum <= 0 )
		{
			bling.gameObject.SetActive(false);
		}
		else
		{
			bling.gameObject.SetActive(true);
			bling.Play();
		}
		if(audio != null)
		{
			audio.volume = GameRunningData.m_pIns.volum_Audio;
		}
	}
	
	IEnumerator cdProgress(float _cd)
	{
		iscd = true;
		bling.gameObject.SetActive(false);
		// Steps every 0.05 s of scaled time, so 5 s gives 100 steps taking the bar from 0 to 0.99;
		// the blast's slow motion stretches this in real time.
		for(int i = 0; i < _cd*20f; i ++)
		{
			cdBar.Value = 0.05f*i/_cd;
			yield return new WaitForSeconds(0.05f);
		}
		iscd = false;
		if( GameRunningData.m_pIns.userInfo.NBombNum <= 0 )
		{
			bling.gameObject.SetActive(false);
		}
		else
		{
			bling.gameObject.SetActive(true);
			bling.Play();
		}
	}
	
	void Invoke_Release()
	{
		if(iscd) return ;
		if(GameRunningData.m_pIns.userInfo.NBombNum > 0)
		{
			StartCoroutine(NBombExplode());
			StartCoroutine(cdProgress(5f));
			GameRunningData.m_pIns.userInfo.NBombNum --;
			numText.Text = "x" + GameRunningData.m_pIns.userInfo.NBombNum;
			ProfileManager.GetSingleton().SaveUserInfo();
		}
		else 
		{
			// Pauses play while the shop is open; both callbacks restore time and re-read whatever
			// count the shop leaves.
			Time.timeScale = 0;
			ShopController.instance.ShowShopPanel(2,delegate{
				Time.timeScale = 1.0f;
				numText.Text = "x" + GameRunningData.m_pIns.userInfo.NBombNum;
			},delegate{
				Time.timeScale = 1.0f;
				numText.Text = "x" + GameRunningData.m_pIns.userInfo.NBombNum;
			});
		}
	}

	IEnumerator NBombExplode()
	{
		audio.clip = waring;
		audio.Play();
		yield return new WaitForSeconds(0.3f);
		// From here on each WaitForSeconds in this coroutine takes twice as long in real time.
		Time.timeScale = 0.5f;
		float oriSoundVolume = AudioManager.m_pIns.soundVolume;
		AudioManager.m_pIns.musicVolume = 0;
		AudioManager.m_pIns.soundVolume = 0;
		MusicController.m_pIns.audioSource[0].volume = 0;
		MusicController.m_pIns.audioSource[1].volume = 0;
		EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_NBomb,new Vector3(70,-70,0));
		yield return new WaitForSeconds(0.5f);
		audio.clip = explode;
		audio.Play();
		yield return new WaitForSeconds(0.2f);
		Camera.main.GetComponent<Animation>().Play("NBomb");
		yield return new WaitForSeconds(0.4f);
		// Works on a copy so the loop is unaffected if killing enemies changes aliveEnemyList.
		System.Collections.Generic.List<EnemyBase> lists = new System.Collections.Generic.List<EnemyBase>();
		foreach(EnemyBase en in EnemyManager.m_pInstance.aliveEnemyList)
			lists.Add(en);
		
		for(int i = 0, e = lists.Count; i < e; i++)
		{
			EnemyBase enemy = lists[i];
			
			if(enemy == null || enemy.m_bDead || enemy.tag == "InDeadList")
				continue;
			// Elites lose 30% of base HP, so 1000 gives 300; other enemies are tagged InDeadList,
			// which the skip check above tests, and are killed outright.
			if(enemy.infomation.isElite)
			{
				MsgItemFireBomb msg = new MsgItemFireBomb();
				msg.m_Power = (int)(enemy.m_BaseHP*0.3f);
				enemy.MSG_Game(msg);
			}
			else
			{
				enemy.tag = "InDeadList";
				enemy.Head.tag = "None";
				enemy.ChangeState(ENEMY_STATE.ENEMY_DIE);
				enemy.EnemyDead();
			}
		}
		System.Collections.Generic.List<BossBase> bosslists = new System.Collections.Generic.List<BossBase>();
		foreach(BossBase boss in EnemyManager.m_pInstance.bossList)
			bosslists.Add(boss);
		
		for(int i = 0, e = bosslists.Count; i < e; i ++)
		{
			MsgItemFireBomb msg = new MsgItemFireBomb();
			msg.m_Power = (int)((bosslists[i]).baseHP*0.2f);
			(bosslists[i]).MSG_Game(msg);
		}
		for(int i = 0; i < 4; i ++)
		{
			// Ramps sound volume through 0, 1/5, 2/5 and 3/5 of its saved level before
			// GetVolume(1,1) runs and time scale returns to 1.
			AudioManager.m_pIns.soundVolume = (oriSoundVolume/5)*i;
			yield return new WaitForSeconds(0.1f);
		}
		GameConstant.GetVolume(1,1);
		Time.timeScale = 1;
	}
}
