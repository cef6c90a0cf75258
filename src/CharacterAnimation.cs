/*
 * Picks and cross-fades a movement animation each frame from the character's grounded state and
 * the ETCInput axis readings. Start caches a CharacterController and an Animation from this
 * object's hierarchy, and LateUpdate then calls PlayMovementAnimation every frame. That method
 * reads both cached fields, so caching must run first. The axis and clip names are all passed
 * through CipherStrings.Decrypt before use.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{

	/// <summary>
	/// Its isGrounded flag gates every branch of PlayMovementAnimation, so it must be resolved
	/// before the first LateUpdate.
	/// </summary>
	CharacterController playerCollider;
	Animation playerAnimation;

	void Start ()
	{
		CacheComponents ();
	}

	/// <summary>
	/// LateUpdate runs after every Update in the frame, so a CharacterController.Move made in
	/// Update has already refreshed isGrounded when it is read here.
	/// </summary>
	void LateUpdate ()
	{
		PlayMovementAnimation ();
	}

    /// <summary>
    /// GetComponentInChildren checks this GameObject first and then its children, keeping the first
    /// match of each type. Being public, it can be called again to re-resolve both fields.
    /// </summary>
    public void CacheComponents() 
	{
		playerCollider = GetComponentInChildren<CharacterController> ();
		playerAnimation = GetComponentInChildren<Animation> ();
	}

	/// <summary>
	/// The checks are separate ifs, not else-ifs, so several can match in one frame, and each match
	/// issues its own CrossFade. When the character is airborne, only the !isGrounded branch can
	/// fire, because every other branch requires isGrounded.
	/// </summary>
	public void PlayMovementAnimation ()
	{
		// Axis values are compared exactly against 0f, so any nonzero reading, even 0.01, counts
		// as input.
		if (playerCollider.isGrounded && ETCInput.GetAxis (CipherStrings.Decrypt("EsIN8FVA/yLE/ajVjj5ShKfa7815nWMmcexPX+BXFgnx2xIMBn0F/J84E9OzBrazu0Bp4erjIME4XuS9CYiji0ytOa7EN/jX+M4xaq8Jm7czd3VMU9JmNF5TGVCj0ebU/xWCPGyu/wuYn9UMZXS4TwGSlJb5A1fDJ+RNzwi3TMw=", true)) != 0f) {
			playerAnimation.CrossFade (CipherStrings.Decrypt("OCJggU6WbEDxARln8Y80Vhla1K7EtZlJNkWCKRR0nrOyar9AF/8ifX3eGKplfNhZDsoRjIdUFeW6nN5q+f0mLxRD+/0lwzTpEY4C9UGJm2l41eHZTo8DQeLfI312CNoE/vC7Vwr/0pD8hoyGlzEun6HiUSRb1MbnBzippD+UzZ8=", true));
		}


		if (playerCollider.isGrounded && ETCInput.GetAxis (CipherStrings.Decrypt("kmMQnYFJMwQsxaXoXXREsHOhO+Y6OMQ9UAOQ/Z1Q/Vc6mPsU+idiw3d4SVf5tMT8FrewQXFNgAvNigVTkRpg12SJDTRXRG4vN+mlFveBbonZfKGgwpbFb7HHVR2SsfHZWFxD2JEa3oUaWDD/O0AvDd+XZfqnnU7d1sd7eEpsAxM=", true)) == 0f && ETCInput.GetAxis (CipherStrings.Decrypt("SE4y+Dr9tllRn9dfGnQBvgFogmDtF1Be9W4c+m5efyPsh0TKiy3Sl7H4EExUp0bjHPHexantuiNsQ+/TdS7klHeijJtpC17J3icISCGRaSwWslT+f9YitQ6rUS1SyAW7kvVLiPX6hboIpSDmwjthPadK5n14Bh2COGjDJfVBD0Y=", true)) == 0f) {
			playerAnimation.CrossFade (CipherStrings.Decrypt("FY1znPVmr+eyLDTyn+ko3f/8Z0JRmXU8m05r4hTxDPpJ6nLePkrZlH64fCWwrqXIeRrgQHZVbwvjGHS9bAo0DVpHkKkj7ChsIH/r2rsMpRBeczxv8ecrYW6PxYmLJh9+JeC5zPkQB3dwoA2F9RpaVufXR9G5KdLS6vsO90sSX5U=", true));
		}
		if (!playerCollider.isGrounded) {
			playerAnimation.CrossFade (CipherStrings.Decrypt("kfcDvAaF1+ttDGfMofvvVxoiliqGBOCUVqcL9RK4SgR/+I2Z+ksgwysN62P6S3+7b+j0bYsTVnCkVfu9uYwUCDEuEx4T/cOc0uXV6/y049VeTzlzecAguBDgE+pk0Yz4zg8vhzhcq4mWb68Nr9Z2EmMBGgf82AqZrr2nWUoh+Kg=", true));
		}
		// This branch and the next split on the sign of their second axis. A reading of 0.7
		// selects this clip, -0.7 selects the next one, and exactly 0 selects neither.
		if (playerCollider.isGrounded && ETCInput.GetAxis (CipherStrings.Decrypt("EqA53ilONLqmf1FuXo8mkzyPrdChN9M2DrA/gi25/JjV5j3L25eNRbdKBmKuWcpJUZiE1yuHQkgK9wkaNOmm/wKRba4hD0q5U6YZvzP7DeoV0YeW12xbNYl0wUhxh1Qycpwq3gEKAdJtpq42rvAAySTezAFn6lY1Lsw2+ncLkdo=", true)) == 0f && ETCInput.GetAxis (CipherStrings.Decrypt("SkTuBqOuFst2cIYedXI59AybMfkkRPNXbUNs6WHWJabq9+2f4/Z93qeHRMsaBVM8FIqFZ2Zck752pTxroz5AalYyxv8Ys3Nf+pml+m/38iqyb0AwdFHnvXkMCg/OK9flcJ/sPESjAJ5s4qkIIRUbg5DyuqVfmTV6fvlLX7jdbiI=", true)) > 0f) {
			playerAnimation.CrossFade (CipherStrings.Decrypt("dvmm3OZ+m6Mh4TDXGUDnD/W3qGB9tX7F2tZtLzY5qW4yiWgQL1BK1jFzoqGRwz3NQzSTc1prltAjButDfZEo0SAqQ0tnYBNHYOXnfUlzXUuAunMjPDn2qPah/NeI/1jDV5AbyBi2Zg3v5ZaQRIlaArxEsEMehv1u/ao50gjHQgM=", true));
		}
		if (playerCollider.isGrounded && ETCInput.GetAxis (CipherStrings.Decrypt("aJMi9CAz1WghcGoruDY9mItFJq+59v3yoWhS0E9TTMvWf4yxRgOEeziL+6pjG6yNm7HNuwqp11d0ryd63KWzOqNND12jgPfZL6QcsjQzdhPMLiJewDe6XBRliPj1sqq31Unl1ZsorH3w3FjZ0QlZAz3ZCXFncbSZdJa4PD27mBs=", true)) == 0f && ETCInput.GetAxis (CipherStrings.Decrypt("gt6bMt4VEejxdXDn+n3Y8Kaj9UW533cPkGREXSbBXD6RQ2hL4AnpWgXgFV8PNKmu/QyvXOB2jnL9ohPiCvkdBQXTac+Y1Rjj0xO6zysfsIbuuUTph7DtB9IF4oGxJyW7uz+FohC5qA/g8vWloaqBREmwAGFWG3A4vDMEJOpjhnw=", true)) < 0f) {
			playerAnimation.CrossFade (CipherStrings.Decrypt("KAiDE7rRsBaHbKTIm46439TOAr95MvmTJQCZ/ywlMFYUuri2MmYiEUTvgr8w/yHPxBh8LHfuuZh8hfkGho/awhzFnNobBO0eog2eT0vCaG217/XqaKWzaWqL8NPuTCbAuGkdiHs8O5qy2bRv7uMvOmqd9uP4j8SYLSs0p/zoI24=", true));
		}
	}
}
