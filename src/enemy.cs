/*
 * Drives an opposing character that patrols along x, catches the frizbee and throws it back, or
 * flies off when knocked out. While git is false, Update moves it toward aktifpos at RunSpeed per
 * frame and blends animator layer 1 by whether it is moving. It also poses the arm to follow a
 * held Frizbi, and arrival schedules PosDegis to choose the next x. frizbiSet starts a catch:
 * FrizbiTemas parks the frizbee through its Frizbycontrol, and half a second later FrizbyAt throws
 * it with GameManager.instance.Guc. Gonder switches Update to a tumbling flight and destroys the
 * object after two seconds.
 */
using System;
using UnityEngine;

public class enemy : MonoBehaviour
{
	private void Start()
	{
		// Puts the aim target 0.462 behind on z, in line with the body, so Arrow starts pointing
		// straight along -z.
		this.lookatpos.transform.position = new Vector3(base.transform.position.x, this.lookatpos.transform.position.y, base.transform.position.z - 0.462f);
		this.aktifpos = base.transform.position;
		this.Arrow.transform.localEulerAngles = Vector3.zero;
		this.playerpos = GameManager.instance.Player.transform.position;
		this.tasimabonestartpos = this.tasimabone.transform.position;
	}

	private void Update()
	{
		if (!this.git)
		{
			this.altable.transform.Rotate(0f, 0f, -1f);
			// RunSpeed is per frame, not scaled by Time.deltaTime; MoveTowards reaches aktifpos
			// exactly, which the equality below relies on.
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.aktifpos, this.RunSpeed);
			this.Arrow.LookAt(this.lookatpos.transform.position);
			if (base.transform.position == this.aktifpos)
			{
				// yerset makes arrival schedule PosDegis once; holding the frizbee suppresses it.
				if (!this.yerset)
				{
					this.yerset = true;
					if (!this.frizbialdi)
					{
						base.Invoke("PosDegis", UnityEngine.Random.Range(0.5f, 1f));
					}
				}
				this.layersifir = true;
			}
			else
			{
				this.layersifir = false;
			}
			// lyr moves 0.15 per frame toward 0 when still and toward 1 when moving, clamping only
			// after overshoot: 0.1 steps to -0.05, then snaps to 0 the next frame.
			if (this.layersifir)
			{
				if (this.lyr < 0f)
				{
					this.lyr = 0f;
				}
				else
				{
					this.lyr -= 0.15f;
				}
			}
			else if (this.lyr > 1f)
			{
				this.lyr = 1f;
			}
			else
			{
				this.lyr += 0.15f;
			}
			this.anim.SetLayerWeight(1, this.lyr);
			if (this.Frizbi != null)
			{
				this.Frizbi.transform.LookAt(this.lookatpos.transform.position);
				this.kolkontrol(false);
			}
			else
			{
				this.kolkontrol(true);
			}
			// Runs once per catch, guarded by dur: it cancels a pending PosDegis and freezes the
			// target, stepping 0.08 right when x is under 0.7.
			if (this.frizbialdi && !this.dur)
			{
				base.CancelInvoke("PosDegis");
				this.dur = true;
				if (base.transform.position.x < 0.7f)
				{
					this.aktifpos = new Vector3(base.transform.position.x + 0.08f, base.transform.position.y, base.transform.position.z);
					return;
				}
				this.aktifpos = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
				return;
			}
		}
		else
		{
			base.transform.Rotate(this.rot);
			if (this.count < 1f)
			{
				// count rises 0.4 per second; with orta equal to endpos the nested lerps ease out
				// toward endpos, and the 2-second Destroy ends the flight near count 0.8.
				this.count += 0.4f * Time.deltaTime;
				Vector3 a = Vector3.Lerp(this.startpos, this.orta, this.count);
				Vector3 b = Vector3.Lerp(this.orta, this.endpos, this.count);
				base.transform.position = Vector3.Lerp(a, b, this.count);
			}
		}
	}

	private void PosDegis()
	{
		// While a frizbee is in the air and no enemy holds it, this chases its x; otherwise it
		// picks a random x in MinX to MaxX.
		if (GameManager.instance.FrizbiAtildi && !GameManager.instance.frizbydusmanda)
		{
			this.RunSpeed = UnityEngine.Random.Range(0.015f, 0.02f);
			this.aktifpos = new Vector3(GameManager.instance.Frizbi.transform.position.x, base.transform.position.y, base.transform.position.z);
			this.yerset = false;
			return;
		}
		this.RunSpeed = UnityEngine.Random.Range(0.015f, 0.02f);
		this.aktifpos = new Vector3(UnityEngine.Random.Range(this.MinX, this.MaxX), base.transform.position.y, base.transform.position.z);
		this.yerset = false;
	}

	public void ManuelPos()
	{
		// Cancelling first stops a scheduled PosDegis from overwriting the hitX target.
		base.CancelInvoke("PosDegis");
		this.RunSpeed = UnityEngine.Random.Range(0.015f, 0.02f);
		this.aktifpos = new Vector3(GameManager.instance.hitX, base.transform.position.y, base.transform.position.z);
		this.yerset = false;
	}

	public void frizbiSet(GameObject frz)
	{
		this.Frizbi = frz;
		this.dur = false;
		this.frizbialdi = true;
		// Frizbi must be set before FrizbiTemas, which reads it.
		this.FrizbiTemas();
	}

	private void kolkontrol(bool kol)
	{
		if (kol)
		{
			this.solkol.SetActive(true);
			this.solomuz.SetActive(true);
			this.uzatma.SetActive(false);
			this.tasimabone.transform.position = this.tasimabonestartpos;
			return;
		}
		this.solkol.SetActive(false);
		this.solomuz.SetActive(false);
		this.uzatma.SetActive(true);
		this.uzatma.transform.LookAt(this.Frizbi.transform.position);
		this.tasimabone.transform.position = new Vector3(this.Frizbi.transform.position.x, this.Frizbi.transform.position.y, this.Frizbi.transform.position.z);
	}

	public void FrizbiTemas()
	{
		GameManager.instance.ExtraInvokeKapa();
		GameManager.instance.playeratti = false;
		GameManager.instance.enemyatti = false;
		GameManager.instance.Particlekapat();
		GameManager.instance.frizbinormal();
		base.transform.eulerAngles = new Vector3(0f, -180f, 0f);
		this.lookatpos.transform.position = new Vector3(base.transform.position.x, this.lookatpos.transform.position.y, base.transform.position.z - 0.462f);
		this.Frizbi.GetComponent<Rigidbody>().velocity = Vector3.zero;
		// Parks the frizbee 0.25 ahead on z at its current height; Frizbycontrol's sabit mode
		// slides it there.
		this.Frizbi.GetComponent<Frizbycontrol>().newpos = new Vector3(base.transform.position.x, this.Frizbi.transform.position.y, base.transform.position.z + 0.25f);
		this.Frizbi.GetComponent<Frizbycontrol>().sabit = true;
		// Random aim: a local x in -5 to 5, which Update turns into Arrow and frizbee facing.
		this.lookatpos.transform.localPosition = new Vector3(UnityEngine.Random.Range(-5f, 5f), this.lookatpos.transform.localPosition.y, this.lookatpos.transform.localPosition.z);
		GameManager.instance.TrailColorSet(false);
		// If oyunaktif is false when FrizbyAt runs, the frizbee stays parked and Frizbi stays set.
		base.Invoke("FrizbyAt", 0.5f);
	}

	private void FrizbyAt()
	{
		if (GameManager.instance.oyunaktif)
		{
			GameManager.instance.CloseTrail(true);
			// The force points along the frizbee's forward, which Update aimed at lookatpos while
			// it was held.
			this.Frizbi.GetComponent<Rigidbody>().AddForce(GameManager.instance.Guc * this.Frizbi.transform.forward);
			GameManager.instance.playeratti = false;
			GameManager.instance.enemyatti = true;
			GameManager.instance.TemasExtrakontrol();
			this.frizbialdi = false;
			GameManager.instance.frizbydusmanda = false;
			this.Frizbi.GetComponent<Frizbycontrol>().sabit = false;
			// Clearing Frizbi restores the normal arm pose on the next frame.
			this.Frizbi = null;
			this.PosDegis();
		}
	}

	public void Gonder()
	{
		this.anim.SetBool("Walk", true);
		this.altable.SetActive(false);
		// Integer Random.Range excludes the max, so each axis spins -2, -1, 0 or 1 degrees per
		// frame.
		this.rot = new Vector3(UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-2, 2));
		this.startpos = base.transform.position;
		// The landing point is within 2 units of the start on x and z, at height 2.
		this.endpos = new Vector3(UnityEngine.Random.Range(this.startpos.x - 2f, this.startpos.x + 2f), 2f, UnityEngine.Random.Range(this.startpos.z - 2f, this.startpos.z + 2f));
		this.orta = this.endpos;
		this.git = true;
		UnityEngine.Object.Destroy(base.gameObject, 2f);
	}

	public Animator anim;

	public float MaxX;

	public float MinX;

	private Vector3 aktifpos;

	public float RunSpeed;

	private bool layersifir;

	private float lyr;

	private bool yerset;

	public bool frizbialdi;

	public GameObject solkol;

	public GameObject solomuz;

	public GameObject uzatma;

	public Transform tasimabone;

	private Vector3 tasimabonestartpos;

	public GameObject Frizbi;

	public GameObject lookatpos;

	public Transform Arrow;

	private bool dur;

	public int transformposno;

	public GameObject altable;

	/// <summary>
	/// Set by Gonder; Frizbycontrol skips enemies with it set.
	/// </summary>
	public bool git;

	private float count;

	private Vector3 startpos;

	private Vector3 orta;

	private Vector3 endpos;

	private Vector3 rot;

	private Vector3 playerpos;
}
