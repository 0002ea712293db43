using UnityEngine;

public class Eyes : MonoBehaviour {
	#region Transform
	public Transform target;
	#endregion

	#region Bool
	public bool EyesOn;
	#endregion

	// Use this for initialization
	void Start () {
		// Tracking starts one second after Start.
		Invoke("EyesStart",1); // отложенный вызов метода
	}

	//Метод запуска движения взглядл
	void EyesStart() {
		EyesOn = true;
	}
	
	// Update is called once per frame
	void Update () {
	if(EyesOn==true){ // проверка разрешен ли поворот
	Vector3 targetDir = target.position - transform.position; // выставляем координаты опоры слежения
		// Looks from the target toward this object, not at it, with forward as up; the slerp
		// factor of 8 times deltaTime eases it in.
		Quaternion lookRotation  = Quaternion.LookRotation(transform.position - target.position, Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 8f);
}
	}
}
