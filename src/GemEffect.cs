/*
 * Lets a particle burst spread for a set time, then pulls its fading particles toward a target and
 * reports as they disappear. Init sets the particle cap, simulates particles in the target's
 * space, registers the target's BoxCollider as the trigger collider, and starts a coroutine that
 * turns on the pull after flyTime. While pulling, Update raises particleChangedAction whenever the
 * live count differs from the last one seen, and endAction once it reaches zero.
 */
using UnityEngine;
using System.Collections;

public class GemEffect : MonoBehaviour {
    public ParticleSystem lizi;
    Transform targetPos;

    bool isFly;
    private float m_fFlyTime = 0.5f;
    int parNumber;
    ParticleSystem.Particle[] ps;
    private int m_iLastParticleCount;

    public System.Action particleChangedAction;

    public System.Action endAction;

    public void Init(Transform target,int count,float flyTime)
    {
        this.targetPos = target;
        this.m_fFlyTime = flyTime;
        isFly = false;
        ParticleSystem.MainModule main = lizi.main;
        main.maxParticles = count;
        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
        main.customSimulationSpace = targetPos;
        lizi.trigger.SetCollider(0, target.gameObject.GetComponent<BoxCollider>());
        StartCoroutine(StartFly());
    }

    IEnumerator StartFly()
    {
        yield return new WaitForSeconds(m_fFlyTime);
        // Sets the baseline count, so the first pulling frame reports a change only if particles
        // died during the wait.
        m_iLastParticleCount = lizi.particleCount;
        isFly = true;
    }

	void Update () {
        
		if (isFly)
        {
            ps = new ParticleSystem.Particle[lizi.particleCount];
            parNumber = lizi.GetParticles(ps);
            for (int i = 0; i < parNumber; i++)
            {
                if (ps[i].remainingLifetime < 0.5f)
                {
                    // Particles are simulated in the target's space, so Vector3.zero is the
                    // target's origin. Only particles with under 0.5 s of life left are pulled.
                    ps[i].position = Vector3.Lerp(ps[i].position, Vector3.zero, 10 * Time.deltaTime);
                }
            }
            lizi.SetParticles(ps, parNumber);

            if (m_iLastParticleCount != parNumber)
            {
                particleChangedAction?.Invoke();
                m_iLastParticleCount = parNumber;
            }           

            if (parNumber == 0)
            {
                // Clearing isFly makes endAction fire once; a new Init starts another cycle.
                isFly = false;
                endAction?.Invoke();
            }
        }
	}

}
