/*
 * Sweeps a weapon back and forth along two quadratic Bézier arcs, calling UpdatePosition about 15
 * times a second after a one-second delay. Awake chooses the visible model from PlayerPrefs flags
 * and records it in CoreScript.currWeapon. PauseMotion cancels the repeating call, and
 * ResumeMotion, run as a coroutine, registers it again after 0.1 s. Trigger contacts are reported
 * to CoreScript, and a hit on the hand ends the game.
 */
using UnityEngine;
using System.Collections;

public class WeaponController : MonoBehaviour 
{
	const float CURVE_MAGNITUDE = 8.0f; 
	const float CURVE_ELEVATION = 8.0f;
	
	const float START_TIME = 1.0f;
	const float RESUME_TIME = 0.01f;
	const float REPEAT_TIME = 1.0f;
	const float PAUSE_TIME = 0.1f;
	const float START_POS_X = 0.0f;
	const float START_POS_Z = 2.0f;
	const float END_POS_X = 12.5f;
	const float END_POS_Z = 0.0f;
	const float HEIGHT = 7.5f;
	
	Transform m_transform;
	
	float m_curveX;
	float m_curveZ;
	float m_curveTime;
	/// <summary>
	/// Read only when InvokeRepeating is registered, in Awake and ResumeMotion, so a new value
	/// applies from the next resume.
	/// </summary>
	float m_repeatRate = 1.0f / 15.0f;
	
	bool m_isClockwise;
	
	void Awake()
	{
		m_transform = transform;

		SetVisibleWeapon();
		InvokeRepeating("UpdatePosition", START_TIME, m_repeatRate);
	}
	
	void UpdatePosition()
	{
		if(CoreScript.isLose)
			return;
		
		m_curveTime += Time.deltaTime;
		
		// After one second of accumulated time the arc restarts with the direction flipped, so the
		// weapon sweeps one way and then back.
		if(m_curveTime >= 1.0f)
		{
			m_curveTime = 0.0f;
			m_isClockwise = !m_isClockwise;
		}
		
		if(m_isClockwise)
			RotateClockwise();
		else
			RotateCounterClockwise();
		
		// Height is set back to HEIGHT on every tick, which undoes the drop made by StrikeWeapon.
		m_transform.position = new Vector3(m_curveX, HEIGHT, m_curveZ);
	}
	
	public void CheckScore()
	{
		m_repeatRate = SpeedUpWeapon(m_repeatRate);
	}

	void SetVisibleWeapon()
	{
		// The flags are checked in this order and each match overwrites the one before, so if
		// several are 1 the last (Toothpick) wins; if none is set, currWeapon and this renderer
		// stay unchanged.
		if(PlayerPrefs.GetInt("Box_Weapon_BigKnife") == 1)
		{
			renderer.enabled = true;
			ShowWeapon("Cottonbud", false);
			ShowWeapon("Ballpen", false);
			ShowWeapon("Balisong", false);
			ShowWeapon("Pencil", false);
			ShowWeapon("Toothpick", false);
			CoreScript.currWeapon = "BigKnife";
		}

		if(PlayerPrefs.GetInt("Box_Weapon_CottonBud") == 1)
		{
			renderer.enabled = false;
			ShowWeapon("Cottonbud", true);
			ShowWeapon("Ballpen", false);
			ShowWeapon("Balisong", false);
			ShowWeapon("Pencil", false);
			ShowWeapon("Toothpick", false);
			CoreScript.currWeapon = "Cottonbud";
		}

		if(PlayerPrefs.GetInt("Box_Weapon_Ballpen") == 1)
		{
			renderer.enabled = false;
			ShowWeapon("Cottonbud", false);
			ShowWeapon("Ballpen", true);
			ShowWeapon("Balisong", false);
			ShowWeapon("Pencil", false);
			ShowWeapon("Toothpick", false);
			CoreScript.currWeapon = "Ballpen";
		}

		if(PlayerPrefs.GetInt("Box_Weapon_Balisong") == 1)
		{
			renderer.enabled = false;
			ShowWeapon("Cottonbud", false);
			ShowWeapon("Ballpen", false);
			ShowWeapon("Balisong", true);
			ShowWeapon("Pencil", false);
			ShowWeapon("Toothpick", false);
			CoreScript.currWeapon = "Balisong";
		}

		if(PlayerPrefs.GetInt("Box_Weapon_Pencil") == 1)
		{
			renderer.enabled = false;
			ShowWeapon("Cottonbud", false);
			ShowWeapon("Ballpen", false);
			ShowWeapon("Balisong", false);
			ShowWeapon("Pencil", true);
			ShowWeapon("Toothpick", false);
			CoreScript.currWeapon = "Pencil";
		}

		if(PlayerPrefs.GetInt("Box_Weapon_Toothpick") == 1)
		{
			renderer.enabled = false;
			ShowWeapon("Cottonbud", false);
			ShowWeapon("Ballpen", false);
			ShowWeapon("Balisong", false);
			ShowWeapon("Pencil", false);
			ShowWeapon("Toothpick", true);
			CoreScript.currWeapon = "Toothpick";
		}

	}

	void ShowWeapon(string p_weapon, bool isShow)
	{
		GameObject.Find(p_weapon).renderer.enabled = isShow;

		// The balisong's two handle objects are toggled together with the blade.
		if(string.CompareOrdinal(p_weapon, "Balisong") == 0)
		{
			GameObject.Find("balisonghandleA").renderer.enabled = isShow;
			GameObject.Find("balisonghandleB").renderer.enabled = isShow;
		}
	}	

	public IEnumerator ResumeMotion()
	{
		yield return new WaitForSeconds(PAUSE_TIME);
		InvokeRepeating("UpdatePosition", RESUME_TIME, m_repeatRate);
	}

	public void StrikeWeapon()
	{
		if(m_transform.position.y >= HEIGHT)
			m_transform.Translate(0.0f, -3.0f, 0.0f, Space.World);
	}

	public void PauseMotion()
	{
		CancelInvoke("UpdatePosition");
	}

	void RotateClockwise()
	{
		// x follows a Bézier curve from 0 through 8 to 12.5, so at t = 0.5 it is 0.5·8 + 0.25·12.5
		// = 7.125; z rises from 0 to 4 at t = 0.5 and falls back to 0.
		m_curveX = (1.0f - m_curveTime) * (1.0f - m_curveTime) * START_POS_X 
				 + 2.0f * m_curveTime * (1.0f - m_curveTime) * CURVE_MAGNITUDE 
				 + m_curveTime * m_curveTime * END_POS_X;
		
		m_curveZ = (1.0f - m_curveTime) * (1.0f - m_curveTime) * START_POS_X 
				 + 2.0f * m_curveTime * (1.0f - m_curveTime) * CURVE_MAGNITUDE 
				 + m_curveTime * m_curveTime * START_POS_X;
	}
	
	void RotateCounterClockwise()
	{
		// This is the mirror path, from x 12.5 back to 0. The double negation adds the middle
		// term, so at t = 0.5 x is again 7.125, and z follows the same arch.
		m_curveX = (1.0f - m_curveTime) * (1.0f - m_curveTime) * END_POS_X 
				 - 2.0f * m_curveTime * (1.0f - m_curveTime) * (-CURVE_MAGNITUDE) 
				 - m_curveTime * m_curveTime * START_POS_X;
		
		m_curveZ = (1.0f - m_curveTime) * (1.0f - m_curveTime) * START_POS_X 
				 + 2.0f * m_curveTime * (1.0f - m_curveTime) * CURVE_MAGNITUDE 
				 + m_curveTime * m_curveTime * START_POS_X;
	}
	
	float OffsetBlood(float pxPosition)
	{
		// Moves the effect 2 units toward the middle near either end of the sweep, so x 11 becomes
		// 9 and x 1 becomes 3.
		if(pxPosition < 1.8f)
			return 2.0f;
		
		if(pxPosition > 10.0f)
			return -2.0f;
		
		return 0.0f;
	}
	
	void WeaponTrigger()
	{		
		Vector3 pos = new Vector3(m_transform.position.x,
		                          m_transform.position.y - 1.5f,
		                          m_transform.position.z);

		pos.x += OffsetBlood(pos.x);

		CoreScript.ShowHandStab(pos);

		CoreScript.GameOver();
	}
	
	float SpeedUpWeapon(float pSpeed)
	{
		return pSpeed;
	}
	
	void OnTriggerEnter(Collider pCollider)
	{
		// Each check is a separate if, so a collider whose tag and name both match triggers more
		// than one CoreScript call.
		if(string.CompareOrdinal(pCollider.tag, "Hand") == 0)
			WeaponTrigger();
		
		if(string.CompareOrdinal(pCollider.name, "Spaces") == 0)
			CoreScript.CheckMiss();

		if(string.CompareOrdinal(pCollider.name, "PinkyCollider") == 0)
			CoreScript.SetPinkyScore();
		
		if(string.CompareOrdinal(pCollider.name, "IndexCollider") == 0)
			CoreScript.SetIndexScore();
		
		if(string.CompareOrdinal(pCollider.name, "ThumbCollider") == 0)
			CoreScript.SetThumbScore();

		if(string.CompareOrdinal(pCollider.tag, "Sphere") == 0)
			CoreScript.CountSpam(pCollider.name);
	}
}
