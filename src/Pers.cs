using UnityEngine;
using System.Collections;

public class Pers : MonoBehaviour {
	public bool go = false;			//для анимации активации 
	/// <summary>
	/// Any collider sets go, not only a sphere.
	/// </summary>
	void OnTriggerEnter(Collider coll)  //Проверяет объект наезда
	{
		go = true;		//если в эту область зашла сфера то активировать
	}
	void OnTriggerExit(Collider coll)	//Проверяет выход объекта из зоны триггера
	{
		go = false;		//Если сфера покинула территорию то деактивировать
	}
	/// <summary>
	/// Run as a coroutine: after 0.6 seconds the texture animation is stopped by setting its fps to
	/// 0.
	/// </summary>
	public IEnumerator pers()			//Выдержка и отключение анимации
	{
		yield return new WaitForSeconds(0.6f);
		gameObject.GetComponent<AnimatedTextureUV>().fps = 0;
	}
}
