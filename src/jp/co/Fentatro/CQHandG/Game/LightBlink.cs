/*
 * Pulses the emission colour of every material on this object's MeshRenderer along a sine wave
 * between black and yellow. Start turns on emission for each material and stores it in
 * material_list. Update computes one colour per frame and writes it to all of them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace jp.co.Fentatro.CQHandG.Game
{
	public class LightBlink : MonoBehaviour {

		public float		m_fInterval;
		public float		m_fSwing;
		public float		m_fPivot;
		public float		m_fTimer;
	
		// Use this for initialization
		void Start () {

			material_list.Clear ();	

			MeshRenderer renderer = this.GetComponent<MeshRenderer>();
			Material[] materials = renderer.materials;
			
			for (int i = 0; i < materials.Length; i++)
			{
				materials[i].EnableKeyword ("_EMISSION");
				material_list.Add ( materials[i] );
			}

			m_fTimer	= 0.0f;
			// With an interval of zero, Update would divide by zero, so the component disables
			// itself instead.
			if ( m_fInterval == 0.0f )
			{
				enabled	= false;
			}
		}
		
		// Update is called once per frame
		void Update () {

			m_fTimer += Time.deltaTime;
			float deg = (m_fTimer / m_fInterval) * 360.0f;


			// A swing of 0.5 and a pivot of 0.5 give values from 0 to 1. Color.Lerp clamps
			// anything outside that range.
			float	fvalue = m_fSwing * Mathf.Sin(deg * Mathf.Deg2Rad) + m_fPivot;
			Color lerpColor = Color.Lerp(Color.black, Color.yellow, fvalue);

			foreach (var material in material_list)
			{
				material.SetColor("_EmissionColor", lerpColor);
			}
		}
		public List<Material> material_list = new List<Material>();                                   
	}

}
