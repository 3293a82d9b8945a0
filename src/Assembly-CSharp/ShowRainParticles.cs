/*
 * Plays the rain particle system while the MultipleRemaining on this object has something left,
 * and stops it once nothing remains, checking every frame.
 */
using UnityEngine;

public class ShowRainParticles : MonoBehaviour
{
	private ParticleSystem.EmissionModule emissionModule;

	public GameObject rainParticles;

	private MultipleRemaining remaining;

	private ParticleSystem particles;

	private void Start()
	{
		particles = rainParticles.GetComponent<ParticleSystem>();
		emissionModule = particles.emission;
	}

	private void Update()
	{
		// Fetches the ParticleSystem again if the cached reference is missing or destroyed.
		if (particles == null)
		{
			particles = rainParticles.GetComponent<ParticleSystem>();
		}
		if (remaining != null)
		{
			if (remaining.HasNothingRemaining())
			{
				if (particles.isPlaying)
				{
					particles.Stop();
				}
			}
			else if (particles.isStopped)
			{
				particles.Play();
			}
		}
		else
		{
			// A frame with no cached counter only looks it up, so playing or stopping begins on
			// the next frame.
			remaining = GetComponent<MultipleRemaining>();
			particles = rainParticles.GetComponent<ParticleSystem>();
			emissionModule = particles.emission;
		}
	}
}
