/*
 * Cross-fades among three dungeon animations each frame: one for axis input while grounded, one
 * for no input while grounded, and one for airborne. Start caches the CharacterController and
 * Animation from this object's hierarchy, and LateUpdate then calls PlayDungeonAnimation, which
 * depends on those cached fields.
 */
using UnityEngine;

public class CharacterAnimationDungeon : MonoBehaviour
{

	CharacterController playerCollider;
	Animation playerAnimation;

	/// <summary>
	/// The three checks are independent ifs, so more than one CrossFade can be issued in a single
	/// frame.
	/// </summary>
	public void PlayDungeonAnimation ()
	{
		if (playerCollider.isGrounded) {
			// Either axis being nonzero is enough. For example, readings (0, -0.3) still play this
			// clip.
			if (ETCInput.GetAxis (CipherStrings.Decrypt("CgcterDqm0AZGuijufKABD/t3P+9wLjtD+CaOwsQ8yBgl4lOiQ9poIK2/PNJ4Mbt4WmSa9MkJVbpkfzVUbCYy4AS5DDPHs/iDAs8BfqebhhIdgaGqGBbSlmA5x/iNZfPPFBI0WKxkryGLPZ/pKJITzuroXk+b7NthHMmHMPJAsA=", true)) != 0f || ETCInput.GetAxis (CipherStrings.Decrypt("oK5TbnU4sblbBdnU3J5GbJIySnKc5xl2+eDDcYVsv4c+RNkL3f6ut2nVjDwQ9QVyAvVBdr8CMmIQRq6Q1Hc1eF4vtmXGCQoQO7+xOBDPiSX35aiW9S6me3nml1qI8tcj6dKLetkcwTiYYyNJdj04//2OXtkZYI4lT1iEIxu48kE=", true)) != 0f) {
				playerAnimation.CrossFade(CipherStrings.Decrypt("lLvUj6qd6x4oHcTsDIOO7ZlQmrKaIuTedm/F55HvpEQ/ha+RjGfHUtLQZ7eBj3UxqvB2E9P2XL+rRm722bQXZrgZbJWlViLbCs9RlAsrN9z9N1BF4dxJBhHUrJHda8E9Jm0IaP0wXN3s3TMeiWa0qT+zSDr9NGzwY8435I/4JXw=", true));
			}
		}
		// Both axes must read exactly 0f here, so a tiny residual value from the joystick skips
		// this branch.
		if (playerCollider.isGrounded && ETCInput.GetAxis (CipherStrings.Decrypt("M76jgIfIDQJpVK1pbu7rD5gPy4xbX8RoIRdqJ3H2hNZKyPOmDh58JOGO8SmAFHWAH1b1Tu9aXPeB0ALBUREalVskiRmNGT9yRqSyYpMJPjVBLzVEGXHjvfxNaTlv/uDLUPHne7xRQ4EkewV6mqOrQc99h/VB0WFpu5QF48BYlkE=", true)) == 0f && ETCInput.GetAxis (CipherStrings.Decrypt("czXGiDUhvazW/wGuh6KyHMS6b3+6cmn1dFmb/L289A3mtUgekdL952FgzvyHLMfnEb3Q40Om4tZZ3Sw4kDKwiEExGlynPFyEqtOJAbmNfj/wQ5aiVIQfDY+WKqsNGOkQzPiCczWLqdrmxA/5kAxG93+ULAPZzRs1bX+iRIc9RDk=", true)) == 0f) {
			playerAnimation.CrossFade(CipherStrings.Decrypt("Pau+1rX+IKxVjMIyvg3MX0aNBnA+oQfHcvf88kmJCzDqVR3dZAtrnTFC2esCUhMevYe7wRv2sjUPFxb9vH/LpBRk1rt3BdwSe8JjmYtdlrMi7cdXDcCcQT18KfNOFn1hU5cfoZSSax+IGiQ0YSSpSdK6p+9j8scd1vtduNN0OxY=", true));
		}
		if (!playerCollider.isGrounded) {
			playerAnimation.CrossFade(CipherStrings.Decrypt("YacU0zhndVcZ/YR8DtEsejjrpzb+BKs1oCcf8OOma8ff17oy7RElz/gNUXx1JghhRl/s90dlOZmEOfxb/LHx1P14/7GKDHPiIhcxqMz90n85yeoAXbELgVdJm+BSau8NYRzJsL3wvWmFoIcfpi1IiIiWmG3NbIhQNq58G2VCkGk=", true));
		}
	}

	/// <summary>
	/// Resolves the first CharacterController and Animation on this GameObject or its children.
	/// </summary>
	public void CacheDungeonComponents ()
	{
		playerCollider = GetComponentInChildren<CharacterController> ();
		playerAnimation = GetComponentInChildren<Animation> ();
	}

	void Start ()
	{
		CacheDungeonComponents ();
	}

	/// <summary>
	/// Runs after all Update calls, so isGrounded reflects any movement applied this frame.
	/// </summary>
	void LateUpdate ()
	{
		PlayDungeonAnimation ();
	}
}
