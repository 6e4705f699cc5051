/*
 * Handles a frizbee's contacts and its parked state, reporting to the static GameManager.instance.
 * While sabit is set, Update slides it toward newpos at 0.06 units per frame. On its first arrival
 * during frizbiplayda, it fires Frizbihot and the Gir trigger once. Collisions break cups of the
 * side that is not the thrower or trigger obstacles. Triggers hand it to the player or an enemy
 * once a Col trigger has armed temas.
 */
using UnityEngine;

public class Frizbycontrol : MonoBehaviour
{
	private void Awake()
	{
		// Each Awake overwrites the static, so the last one awakened is stored.
		Frizbycontrol.instance = this;
	}

	private void Start()
	{
		this.rb = base.GetComponent<Rigidbody>();
	}

	private void Update()
	{
		if (this.sabit)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.newpos, 0.06f);
			// MoveTowards lands exactly on newpos once it is within 0.06, so the equality holds on
			// arrival; etkilesim stops this from repeating every frame.
			if (!this.etkilesim && base.transform.position == this.newpos && GameManager.instance.frizbiplayda)
			{
				GameManager.instance.Frizbihot();
				this.daireanim.SetTrigger("Gir");
				this.etkilesim = true;
			}
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Contacts count only while playeratti or enemyatti is set.
		if (GameManager.instance.playeratti || GameManager.instance.enemyatti)
		{
			if (collision.gameObject.tag == "PlayerCup")
			{
				// A PlayerCup breaks only when playeratti is false; otherwise just a contact
				// effect plays at the first contact point.
				if (!GameManager.instance.playeratti)
				{
					GameManager.instance.cubeTemas(false);
					collision.gameObject.SetActive(false);
					GameManager.instance.PatlamaCik(collision.transform.position, collision.gameObject.GetComponent<MeshRenderer>().material.color, collision.transform.localEulerAngles.y);
				}
				else
				{
					GameManager.instance.PasifTemasEffect_Cik(collision.contacts[0].point);
				}
			}
			if (collision.gameObject.tag == "EnemyCup")
			{
				if (!GameManager.instance.enemyatti)
				{
					// An enemykirik cup takes two hits: the first hides its children and renames
					// it enemy, so the next hit breaks it.
					if (collision.gameObject.name == "enemykirik")
					{
						for (int i = 0; i < collision.transform.childCount; i++)
						{
							collision.transform.GetChild(i).gameObject.SetActive(false);
						}
						collision.gameObject.name = "enemy";
					}
					else
					{
						GameManager.instance.cubeTemas(true);
						collision.gameObject.SetActive(false);
						GameManager.instance.PatlamaCik(collision.transform.position, collision.gameObject.GetComponent<MeshRenderer>().material.color, collision.transform.localEulerAngles.y);
					}
				}
				else
				{
					GameManager.instance.PasifTemasEffect_Cik(collision.contacts[0].point);
				}
			}
			if (collision.gameObject.tag == "Engel")
			{
				collision.gameObject.GetComponent<engelSCR>().Temas();
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Col")
		{
			this.temas = true;
		}
		if (this.temas)
		{
			if (other.gameObject.tag == "Player")
			{
				GameManager.instance.FrizbiTemas();
				this.temas = false;
			}
			if (other.gameObject.tag == "Enemy" && !GameManager.instance.frizbydusmanda)
			{
				// With hizliatis, an enemy not already flying off is removed from enemylist, has
				// its slot refilled by transformposno and is sent off; temas stays set, so one
				// throw can hit several.
				if (GameManager.instance.hizliatis)
				{
					if (!other.gameObject.GetComponent<enemy>().git)
					{
						GameManager.instance.enemylist.Remove(other.gameObject.GetComponent<enemy>());
						GameManager.instance.StartCoroutine(GameManager.instance.Yenidenkarakterekle(other.gameObject.GetComponent<enemy>().transformposno));
						other.gameObject.GetComponent<enemy>().Gonder();
					}
				}
				else
				{
					// Otherwise the enemy catches it; frizbydusmanda blocks other enemies until
					// enemy.FrizbyAt clears it.
					this.temas = false;
					other.gameObject.GetComponent<enemy>().frizbiSet(base.gameObject);
					GameManager.instance.frizbydusmanda = true;
				}
			}
		}
	}

	public static Frizbycontrol instance;

	private Rigidbody rb;

	public bool temas;

	public Vector3 newpos;

	public bool sabit;

	public bool etkilesim;

	public Animator daireanim;
}
