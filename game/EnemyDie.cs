using UnityEngine;

public class EnemyDie : MonoBehaviour {
	public GameObject EnemyDead;
	public int Enemy_hp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Received by SendMessage, so the name must stay "ApplyDamage". Death needs hp to drop below
	/// zero; reaching exactly 0 leaves the enemy alive.
	/// </summary>
	void ApplyDamage (int damage) 
	{
		Enemy_hp-=damage;
		if(Enemy_hp<0)
		{
			// Report the kill before Destroy so the GameManager can count it toward the wave and
			// level totals.
			GameObject.Find("GameManager").SendMessage("EnemyCount",1);
			Instantiate(EnemyDead, transform.position, transform.rotation);
			Destroy(gameObject);
		}

	}
}
