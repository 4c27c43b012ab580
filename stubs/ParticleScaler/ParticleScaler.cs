// Stands in for the ParticleScaler asset (scales a particle system).
using UnityEngine;

public class ParticleScaler : MonoBehaviour
{
	public float Scale = 1f;
}
