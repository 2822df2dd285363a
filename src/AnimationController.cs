/*
 * Plays the object's legacy Animation clips: "init" at 0.4 speed from InitAnimation, and "hurt" at
 * its own speed from HurtAnimation.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour 
{
	private const float INIT_SPEED = 0.4f;

	private string m_initAnim = "init";
	private string m_hurtAnim = "hurt";

	public void InitAnimation()
	{
		animation[m_initAnim].speed = INIT_SPEED;
		animation.Play(m_initAnim);
	}
	
	public void HurtAnimation()
	{
		animation.Play(m_hurtAnim);
	}
}
