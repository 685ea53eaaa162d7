/*
 * Drives a reusable mine: onSpawn places and enables it, and either recycle method hides it, then
 * disableItem waits, reports its row and column through OnMineRecycled, stops particles and calls
 * Recycle.
 */
using System;
using System.Collections;
using UnityEngine;

public class MineItemScript : MonoBehaviour {
	public ParticleEmitter particles;

	public static event Action<int, int> OnMineRecycled;

	private int row;
	private int col;
    private float damage;
	
	/// <summary>
	/// Set just before disableItem starts, which reads it for its wait.
	/// </summary>
	private float recycleWait;

    public float Damage { get { return damage; } set { damage = value; } }

	public void onSpawn(int pRow, int pCol, float pDamage, Vector3 pos) {
		transform.position = pos;
		row = pRow;
		col = pCol;
		damage = pDamage;

		name = "Mine";

		renderer.enabled = true;
		collider.enabled = true;
	}

	public void onRecycle() {
		renderer.enabled = false;
		collider.enabled = false;

		// start emitting particles
		particles.emit = true;

		// Leaves the particles visible for 1.5 seconds before the event fires.
		recycleWait = 1.5f;

		StartCoroutine("disableItem");
	}

	public void onSimpleRecycle() {
		// No particle burst, so disableItem waits zero seconds.
		recycleWait = 0f;

		StartCoroutine("disableItem");
	}

	IEnumerator disableItem() {
		yield return new WaitForSeconds(recycleWait);

        // Null check skips raising the event when nothing subscribes.
        if (OnMineRecycled != null) OnMineRecycled(row, col);

		// stop emitting particles
		particles.emit = false;

		this.Recycle();
	}
}
