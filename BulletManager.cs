/*
 * Keeps one rotating queue of bullet instances per BULLET_TYPE and one of SnipeLine instances,
 * reusing the queue head when it is idle and instantiating a copy of the prefab otherwise. Start
 * must run before any Create call, since it builds the pools and sets the static instance.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; public class BulletManager : MonoBehaviour {
	
	public static BulletManager instance;

    public BulletBase[] bullet;

    public SnipeLine snipeLine;

    public Queue<SnipeLine> linePool;

	public Dictionary<BULLET_TYPE, Queue<BulletBase>> bulletPool;

    BulletBase bulletNew;
	
	void Start(){
		instance = this;

		bulletPool = new Dictionary<BULLET_TYPE,Queue<BulletBase>>();

        linePool = new Queue<SnipeLine>();
		
		for(int i = 0 ; i < 9 ; i ++)
		{
			bulletPool.Add((BULLET_TYPE)i,new Queue<BulletBase>());
		}

	}
    
	public BulletBase CreateBullet(BULLET_TYPE _type)
	{

			// Only the head is tested, so a head still in flight causes a new instance even when
			// later ones are idle; either way the result goes back on the tail.
			if(bulletPool[_type].Count <= 0 || !bulletPool[_type].Peek().m_bWait)
			{
                bulletNew = (BulletBase)Instantiate(bullet[(int)_type], new Vector3(-1000, -1000, 0), Quaternion.identity);
			}
			else
			{
				bulletNew = bulletPool[_type].Dequeue();
			}
			
			
			bulletPool[_type].Enqueue(bulletNew);
            bulletNew.gameObject.SetActive(true);

			
			return bulletNew;
	}

    public SnipeLine CreateLine()
    {
        SnipeLine newLine = null;

        if (linePool.Count <= 0 || linePool.Peek().gameObject.activeSelf)
        {
            newLine = (SnipeLine)Instantiate(snipeLine, new Vector3(-1000, -1000, 0), Quaternion.identity);
        }
        else
        {
            newLine = linePool.Dequeue();
        }

        linePool.Enqueue(newLine);

        return newLine;
    }

	
}
