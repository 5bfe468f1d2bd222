/*
 * Each frame casts a line from Traget to the camera and makes the building the line hits
 * transparent, restoring the previously hit one. Physics.Linecast reports only the first collider
 * hit, and that object or one of its children is checked for a Transparent component. last_obj
 * remembers which building was made transparent, so it can be reverted when the line is clear,
 * when it hits something without the component, or when it hits a different building. When the
 * same building is hit again, nothing is called.
 */
using UnityEngine;

public class TransparetCamera : MonoBehaviour {

	public GameObject Traget;  //要进行射线检测的目标，也就是角色本身

	private Transparent last_obj;//上一计算帧与角色之间的建筑物，因为需要使他的材质恢复，所以要进行一帧的记录

	private Transparent curr_obj;//当前帧与角色之间的建筑物
	private GameObject obj;//存储射线检测碰撞到的物件


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


		//从角色到摄像机发出一条真正的射线，来计算角色与摄像机之间的建筑
		Debug.DrawLine (Traget.transform.position, transform.position,Color.red);


		//进行射线检测
		RaycastHit hit;

		//判断目标与摄像机之间是否有建筑
		if(Physics.Linecast(Traget.transform.position, transform.position,out hit))//将射线碰撞到的物体储存到hit中，true则证明有建筑
		{
			//将碰撞到的哪一个物体储存到object中
		     obj =  hit.collider.gameObject; 

			if (obj == null) {
				//如果不存在，即射线未碰撞到建筑物，则m_currentObj为null
				//如果m_currentObj不为null，即在上一帧碰撞到建筑物，则恢复上一帧建筑物的原始材质
				if(last_obj!=null){
					last_obj.SetTranparent (false);
				}

			} else {

				curr_obj = obj.GetComponent<Transparent> ();
				//射线碰撞到了建筑物上，取得Transparent的组件，如果组件为空，证明这个物体不是建筑，如果建筑物本身无法取的组件，那么也可以使他的子类物体来取得
				if (curr_obj==null) {
					curr_obj = obj.GetComponentInChildren<Transparent>();
				}

				//如果射线碰到的物体是建筑物，进行下列操作
				if (curr_obj!=null) {
					//判断当前碰撞到的建筑物与上一帧碰撞到的建筑物是否为同第一个建筑物
					if (!curr_obj.Equals(last_obj)) {
						//如果不是，那么使对应的透明材质可见
						curr_obj.SetTranparent(true);
						//判断如果上一帧碰撞到的建筑物不为空,那么就将该建筑物执行替换回原始材质的方法
						if (last_obj!=null) {
							last_obj.SetTranparent(false);
						}
						
						//把当前的建筑物赋值到全局变量最后一次建筑的物体上
						last_obj = curr_obj;
					}

				}else
				{
					//如果建筑物为空，进行材质置回操作
					if(last_obj!=null){
						last_obj.SetTranparent(false);
						// Clearing last_obj makes a later hit on the same building count as a
						// change, so that building becomes transparent again.
						last_obj = null;
					}

					//如果当前的物体不为空，也进行置回操作
					if(curr_obj!=null){
						curr_obj.SetTranparent(false);
					}
				}


			}
		}else//说明射线未碰撞到建筑物，则last_m_currentObj不为null
					//恢复上一帧建筑物的原始材质
		if(last_obj!=null){
			last_obj.SetTranparent(false);
			last_obj = null;
		}

	}
}
