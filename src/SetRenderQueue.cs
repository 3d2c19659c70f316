/*
 * Forces renderQueue on this object's renderer or, failing that, its particle system's renderer.
 * Every frame it copies the shared material, sets the queue, assigns the copy and destroys the
 * previous copy. OnDestroy frees the last copy.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue;
	
	private Material mMat;
	private Renderer ren;
	
	void Start()
	{
		ren = renderer;
		
		if (ren == null)
		{
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null)
				ren = ps.renderer;
		}		
	}
	
	
	void Update ()
	{
		if (ren != null)
		{
			Material oldMat = mMat;
			mMat = new Material (ren.sharedMaterial);
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
			if (oldMat != null)
				Destroy(oldMat);
		}
	}
	
	void OnDestroy ()
	{
		if (mMat != null)
			Destroy(mMat);
	}
}
