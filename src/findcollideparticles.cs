/*
 * Each LateUpdate removes every particle whose energy exceeds burstEnergy and spawns
 * explosionObject at its position when one is assigned. The remaining particles are written back
 * in their original order.
 */
using UnityEngine;

[System.Serializable]
public class findcollideparticles : MonoBehaviour
{
	public float burstEnergy;
	public Transform explosionObject;

	public findcollideparticles()
	{
		burstEnergy = 10;
	}

	public virtual void  LateUpdate()
	{
		Particle[] particles = particleEmitter.particles;
		int[] surviveIndices = new int[particles.Length];
		int surviveCount = 0;
		{
			for (int i = 0;i < particleEmitter.particleCount;i++)
			{
				if (particles[i].energy > burstEnergy)
				{
					particles[i].color = Color.yellow;
					if (explosionObject)
					{
						Object.Instantiate(explosionObject, particles[i].position, Quaternion.identity);
					}
				}
				else
				{
					// Example: energies 12, 5 and 8 with burstEnergy 10 keep indices 1 and 2.
					surviveIndices[surviveCount++] = i;
				}
			}
		}
		Particle[] 	newParticles = new Particle[surviveCount];
		{
			for (int i = 0;i < surviveCount;i++)
			{
				newParticles[i] = particles[surviveIndices[i]];
			}
		}
		particleEmitter.particles = newParticles;
	}
	public virtual void  Main(){}
}
