/*
 * Casts a ray from this object's position along its forward axis for up to 1000 units each time
 * RayShooting is called, then reacts by the tag of the collider it hits. Body-part and target tags
 * call a damage method on an EnemyStay, EnemyCircle, EnemyStayCamera or EnemyCircleCamera found on
 * the hit object or its parents, and spawn an impact effect. Material tags play a surface sound
 * and spawn an effect and a bullet-hole decal. "other" pushes and damages a rigidbody object.
 * Shooting calls this on its spawn_bullet object once per shot.
 */
using UnityEngine;

public class RayShoot : MonoBehaviour {
	//prefab of bullet hole decal
	public GameObject hole;
	/// <summary>
	/// Maximum ray length in world units, used both for the debug line and for the raycast.
	/// </summary>
	private int Range = 1000;

	public void RayShooting(){
		// rayOrigin holds the world-space forward direction, not a point; the ray itself starts at
		// transform.position.
		Vector3 rayOrigin = transform.TransformDirection(Vector3.forward);
		// Draws the ray in the Scene view for 10 seconds; it plays no part in the hit test.
		Debug.DrawRay (transform.position, rayOrigin * Range, Color.red, 10.0f);
		RaycastHit hit;// будем записывать попадание луча в эту переменную
		// On a miss nothing is spawned or damaged.
		if (Physics.Raycast (transform.position, rayOrigin, out hit, Range)) {
			{
				// Turns the up axis onto the surface normal so effects and decals face out of the
				// surface; each spawn below is also moved 0.001 units along the normal so it sits
				// just above the surface.
				Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				// The tag checks are separate ifs, not a chain, so one hit can run several blocks:
				// its tag block plus the catch-all decal block further down. GetComponentInParent
				// searches the hit object and then its parents, so the collider may sit on a child
				// of the enemy.
				if (hit.collider != null && hit.collider.tag == "hand"){
					// A collider tagged "hand" must have an EnemyStay on itself or on a parent.
					hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageHand();
					// The effect prefab is read from whichever object tagged "hand"
					// FindGameObjectWithTag returns first, not necessarily the one that was hit;
					// the other tag blocks do the same.
					Transform fx1 = GameObject.FindGameObjectWithTag ("hand").GetComponentInParent<EnemyStay>().fx;
					Instantiate(fx1, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "head"){
					hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageHead();
					Transform fx2 = GameObject.FindGameObjectWithTag ("head").GetComponentInParent<EnemyStay>().fx;
					Instantiate(fx2, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "body"){
					hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageBody();
					Transform fx3 = GameObject.FindGameObjectWithTag ("body").GetComponentInParent<EnemyStay>().fx;
					Instantiate(fx3, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "foot"){
					hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageFoot();
					Transform fx4 = GameObject.FindGameObjectWithTag ("foot").GetComponentInParent<EnemyStay>().fx;
					Instantiate(fx4, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "hostage"){
					hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageHostage();
					Transform fx5 = GameObject.FindGameObjectWithTag ("hostage").GetComponentInParent<EnemyStay>().fx;
					Instantiate(fx5, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "bodyall"){
					// bodyall calls NoDamage but still shows the impact effect.
					hit.collider.gameObject.GetComponentInParent<EnemyStay>().NoDamage();
					Transform fx12 = GameObject.FindGameObjectWithTag ("bodyall").GetComponentInParent<EnemyStay>().fx;
					Instantiate(fx12, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "aim_3"){
					// The three target tags map to DamageSmall (aim_3), DamageMedium (aim_2) and
					// DamageMax (aim_1) on EnemyCircle.
					hit.collider.gameObject.GetComponentInParent<EnemyCircle>().DamageSmall();
					Transform fx6 = GameObject.FindGameObjectWithTag ("aim_3").GetComponentInParent<EnemyCircle>().fx;
					Instantiate(fx6, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "aim_2"){
					hit.collider.gameObject.GetComponentInParent<EnemyCircle>().DamageMedium();
					Transform fx7 = GameObject.FindGameObjectWithTag ("aim_2").GetComponentInParent<EnemyCircle>().fx;
					Instantiate(fx7, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "aim_1"){
					hit.collider.gameObject.GetComponentInParent<EnemyCircle>().DamageMax();
					Transform fx8 = GameObject.FindGameObjectWithTag ("aim_1").GetComponentInParent<EnemyCircle>().fx;
					Instantiate(fx8, hit.point + hit.normal * 0.001f, hitRotation);
				}
				// Needs both a Rigidbody and a DamageObject on hit.transform. The push of 100
				// along the ray is applied at the hit point, so it can spin the object as well as
				// move it.
				if(hit.transform.GetComponent<Rigidbody>() && hit.collider.tag == "other")
				{
					hit.transform.GetComponent<Rigidbody>().AddForceAtPosition(rayOrigin * 100, hit.point);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					// Parenting the decal to the hit object makes it move with the pushed body.
					bh.transform.parent=hit.transform;
					hit.transform.GetComponent<DamageObject>().TakeDamage();
				}
				if (hit.collider != null && hit.collider.tag == "concrete"){
					// For material tags, the sound and effect come from the first object in the
					// scene with that tag, not from the hit collider. The decal is added here and
					// again by the catch-all block below.
					GameObject.FindGameObjectWithTag ("concrete").GetComponent<StaticObjectSoundFx>().PlaySound();
					Transform fx9 = GameObject.FindGameObjectWithTag ("concrete").GetComponent<StaticObjectSoundFx>().fx;
					Instantiate(fx9, hit.point + hit.normal * 0.001f, hitRotation);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				if (hit.collider != null && hit.collider.tag == "wood"){
					GameObject.FindGameObjectWithTag ("wood").GetComponent<StaticObjectSoundFx>().PlaySound();
					Transform fx20 = GameObject.FindGameObjectWithTag ("wood").GetComponent<StaticObjectSoundFx>().fx;
					Instantiate(fx20, hit.point + hit.normal * 0.001f, hitRotation);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				if (hit.collider != null && hit.collider.tag == "metal"){
					GameObject.FindGameObjectWithTag ("metal").GetComponent<StaticObjectSoundFx>().PlaySound();
					Transform fx21 = GameObject.FindGameObjectWithTag ("metal").GetComponent<StaticObjectSoundFx>().fx;
					Instantiate(fx21, hit.point + hit.normal * 0.001f, hitRotation);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				if (hit.collider != null && hit.collider.tag == "ground"){
					GameObject.FindGameObjectWithTag ("ground").GetComponent<StaticObjectSoundFx>().PlaySound();
					Transform fx22 = GameObject.FindGameObjectWithTag ("ground").GetComponent<StaticObjectSoundFx>().fx;
					Instantiate(fx22, hit.point + hit.normal * 0.001f, hitRotation);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				if (hit.collider != null && hit.collider.tag == "gum"){
					GameObject.FindGameObjectWithTag ("gum").GetComponent<StaticObjectSoundFx>().PlaySound();
					Transform fx23 = GameObject.FindGameObjectWithTag ("gum").GetComponent<StaticObjectSoundFx>().fx;
					Instantiate(fx23, hit.point + hit.normal * 0.001f, hitRotation);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				if (hit.collider != null && hit.collider.tag == "plastic"){
					GameObject.FindGameObjectWithTag ("plastic").GetComponent<StaticObjectSoundFx>().PlaySound();
					Transform fx24 = GameObject.FindGameObjectWithTag ("plastic").GetComponent<StaticObjectSoundFx>().fx;
					Instantiate(fx24, hit.point + hit.normal * 0.001f, hitRotation);
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				// Runs for every hit whatever its tag, so enemies and targets also get a
				// bullet-hole decal parented to what was hit.
				if (hit.collider != null){
					GameObject bh = Instantiate(hole, hit.point + hit.normal * 0.001f, hitRotation) as GameObject;
					bh.transform.parent=hit.transform;
				}
				// The _camera tags repeat the same pattern with EnemyCircleCamera and
				// EnemyStayCamera.
				if (hit.collider != null && hit.collider.tag == "aim_3_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyCircleCamera>().DamageSmall();
					Transform fx13 = GameObject.FindGameObjectWithTag ("aim_3_camera").GetComponentInParent<EnemyCircleCamera>().fx;
					Instantiate(fx13, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "aim_2_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyCircleCamera>().DamageMedium();
					Transform fx14 = GameObject.FindGameObjectWithTag ("aim_2_camera").GetComponentInParent<EnemyCircleCamera>().fx;
					Instantiate(fx14, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "aim_1_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyCircleCamera>().DamageMax();
					Transform fx15 = GameObject.FindGameObjectWithTag ("aim_1_camera").GetComponentInParent<EnemyCircleCamera>().fx;
					Instantiate(fx15, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "hand_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyStayCamera>().DamageHand();
					Transform fx16 = GameObject.FindGameObjectWithTag ("hand_camera").GetComponentInParent<EnemyStayCamera>().fx;
					Instantiate(fx16, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "head_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyStayCamera>().DamageHead();
					Transform fx17 = GameObject.FindGameObjectWithTag ("head_camera").GetComponentInParent<EnemyStayCamera>().fx;
					Instantiate(fx17, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "body_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyStayCamera>().DamageBody();
					Transform fx18 = GameObject.FindGameObjectWithTag ("body_camera").GetComponentInParent<EnemyStayCamera>().fx;
					Instantiate(fx18, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "hostage_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyStayCamera>().DamageHostage();
					Transform fx19 = GameObject.FindGameObjectWithTag ("hostage_camera").GetComponentInParent<EnemyStayCamera>().fx;
					Instantiate(fx19, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "foot_camera"){
					hit.collider.gameObject.GetComponentInParent<EnemyStayCamera>().DamageFoot();
					Transform fx25 = GameObject.FindGameObjectWithTag ("foot_camera").GetComponentInParent<EnemyStayCamera>().fx;
					Instantiate(fx25, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "bodyall_camera"){
					// Like the other camera-mode tags, this one belongs to an EnemyStayCamera.
					hit.collider.gameObject.GetComponentInParent<EnemyStayCamera>().NoDamage();
					Transform fx26 = GameObject.FindGameObjectWithTag ("bodyall_camera").GetComponentInParent<EnemyStayCamera>().fx;
					Instantiate(fx26, hit.point + hit.normal * 0.001f, hitRotation);
				}
				if (hit.collider != null && hit.collider.tag == "Blood"){
					// Unlike the other blocks, the effect is taken from the GetBlood on the hit
					// object or its parents, and fx_1 is a GameObject rather than a Transform.
					GetBlood drop = hit.collider.gameObject.GetComponentInParent<GetBlood>();
					GameObject fx27 = drop.fx_1;
					Instantiate(fx27, hit.point + hit.normal * 0.001f, hitRotation);
				}
			}
		}
	}
}
