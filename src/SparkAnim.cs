/*
 * Switches emission on or off together for every particle system in spark, which has three slots
 * by default.
 */
using UnityEngine;

public class SparkAnim : MonoBehaviour {
	public ParticleSystem[]spark=new ParticleSystem[3];
	
	public void EnableSpark () {

		foreach(ParticleSystem p in spark){
			p.enableEmission = true;
		}
	}

	public void DisableSpark(){
		foreach(ParticleSystem p in spark){
			p.enableEmission = false;
		}
	}
}
