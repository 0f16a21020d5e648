/*
 * Destroys a particle effect's object once it finishes: after duration plus start lifetime,
 * automatically for non-looping systems or on request.
 */
using UnityEngine;

public class PPFXAutodestruct : MonoBehaviour
{
	ParticleSystem ps;
	void Start()
	{
		ps  = GetComponent<ParticleSystem>();
		if(ps && !ps.loop) Destroy(gameObject, ps.duration + ps.startLifetime);
	}

	public void DestroyPSystem(GameObject _ps)
	{
		ParticleSystem p = _ps.GetComponent<ParticleSystem>();
		Destroy(_ps, p.duration + p.startLifetime);
	}
}
