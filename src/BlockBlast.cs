/*
 * On start, pushes every listed rigidbody away from Pos with one explosion of the given force and
 * radius, then destroys this object four seconds later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlockBlast : MonoBehaviour {

	public Rigidbody[] blockRigid;
	public float force;
	public float radious;
    public Transform Pos;

	// Use this for initialization
    void Start () {
        for (int i = 0; i < blockRigid.Length; i++)
        {
            blockRigid[i].AddExplosionForce(force, Pos.position, radious);
        }
        StartCoroutine(DestroyBlast());
	}

	public IEnumerator DestroyBlast()
	{
		yield return new WaitForSeconds (4);
		Destroy (gameObject);
	}
}
