/*
 * Places a flat shadow mesh under the equipped lure on every LateUpdate, which runs after Update
 * has moved objects for the frame. It casts a ray straight down from above the lure root against
 * the Ground layer. It shows the shadow only when ground lies less than 2 units below the ray
 * start and no fish fight is on, and hides it otherwise. On a hit it scales the shadow per lure
 * type, tilts it to the ground normal, turns it along the player-to-lure direction, and shifts it
 * along that direction by a per-lure distance taken from Bass3Define tables.
 */
using UnityEngine;

public class RoundShadow : MonoBehaviour {

	//====================================
	//メンバ
	//メッシュレンダラ
	MeshRenderer	mMeshRenderer;
	/// <summary>
	/// A mask with only the Ground layer's bit set, built once in Start.
	/// </summary>
	int				mLayerMask;

	[SerializeField]
	private float	raycastOffsetHeight;

	[SerializeField]
	public Vector3	mScale;

	[SerializeField]
	public Vector3	mRayPos;

	//! Use this for initialization
	void Start () {
		mMeshRenderer = transform.GetComponentInChildren<MeshRenderer>();
		if( mMeshRenderer == null ) {
			Debug.LogError( "no MeshRenderer in " + gameObject.name);
		}

		//Groundレイヤーのマスクを用意
		mLayerMask = (1 << LayerMask.NameToLayer("Ground"));
	}

	//! フレーム処理(更新)
	void LateUpdate () {

		// 親を持っていなければエラー
		if (transform.parent == null) {
			mMeshRenderer.enabled = false;
			Debug.LogError("no parent!");
			return;
		}

		RaycastHit	hit;
		Vector3 rayPos  = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.position;
		rayPos.y += raycastOffsetHeight;

		//マスクは透明な壁を除外
		bool isHit = false;
		// Only Ground colliders count, so objects on other layers such as invisible walls are
		// passed through. With an offset of 1, the 2-unit limit means ground must lie less than 1
		// below the lure.
		isHit = Physics.Raycast( rayPos, Vector3.down, out hit, Mathf.Infinity, mLayerMask);

		// The equipped lure's enum value indexes the per-lure scale and offset tables.
		int lureIndex = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;

		//========================
		//レイがヒットした時
		if( isHit ) {
			//地面が近ければ表示.
			if( hit.distance < 2.0f ) {
				
				Vector3 tempRayPos = new Vector3(0,0,0);
				tempRayPos = hit.point;

				//==============================
				//ルアーの影の調整
				transform.localScale = Bass3Define.LureShadowOffsetScale[lureIndex];


				Vector3 normal = hit.normal;
				//プレイヤーからルアーへのベクトルを計算
				Vector3 player_v = Singleton<PlayerManager>.Instance.Player.transform.position;
				Vector3 lure_v = Singleton<PlayerManager>.Instance.SummaryLure.transform.position;
				player_v.y = 0.0f;
				lure_v.y = 0.0f;
				Vector3 vec = Singleton<PlayerManager>.Instance.SummaryLure.transform.position - Singleton<PlayerManager>.Instance.Player.transform.position;
				vec.y = (normal.y);
				Vector3.Normalize(normal);
				Vector3.Normalize(vec);

				//3Dベクトルの外積
				Vector3 o = Vector3.Cross(normal, vec);
				Vector3.Normalize(o);

				Vector3 e = Vector3.Cross(normal, o);
				Vector3.Normalize(e);

				//Debug
				Debug.DrawRay( hit.point, o*100, Color.red  );
				Debug.DrawRay( hit.point, normal*100, Color.blue  );
				Debug.DrawRay( hit.point, e*100, Color.green  );
				Debug.DrawRay( hit.point, -o*100, Color.white  );

				

				o.y = 0.0f;
				// Tilts the up axis onto the normal after first turning the right axis onto o. For
				// example, on flat ground with the lure toward +z, vec is (0,1,1) and o = up ×
				// (0,1,1) = (1,0,0), so both rotations are identity.
				transform.rotation = Quaternion.FromToRotation(Vector3.up, normal) * Quaternion.FromToRotation(Vector3.right, o);


				Vector3 local_v = Singleton<PlayerManager>.Instance.SummaryLure.transform.position - Singleton<PlayerManager>.Instance.Player.transform.position;
				local_v.y = 0.0f;
				// When the lure is straight above the player, this is the zero vector, Normalize
				// returns zero and no offset is applied.
				local_v = Vector3.Normalize(local_v);

				// Keeps the shadow 0.02 above the ground (the ray-start height minus the ray
				// distance). For example, with the lure at y=5, an offset of 1 and a hit distance
				// of 1.5, the shadow sits at 6 - 1.48 = 4.52, so it does not flicker against the ground.
				tempRayPos.y = rayPos.y - ( hit.distance - 0.02f );
				transform.position = tempRayPos - (local_v * Bass3Define.LureShadowOffsetPosZ[lureIndex]);

				//魚と格闘中は影を表示しない
				if (Singleton<FishManager>.Instance.IsFighting) {
					mMeshRenderer.enabled = false;
				} else {
					mMeshRenderer.enabled = true;
				}

				Debug.DrawRay(rayPos, -Vector3.up * hit.distance, Color.red);
			}else{
				mMeshRenderer.enabled = false;
				Debug.DrawRay(rayPos, -Vector3.up * hit.distance, Color.yellow);
			}
		}else{
			mMeshRenderer.enabled = false;
			Debug.DrawRay(rayPos, -Vector3.up * hit.distance, Color.red);
		}
	}
}
