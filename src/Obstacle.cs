using UnityEngine;

/// <summary>
/// Switches off a movement lever when a matching piece enters; the flags choose which directions
/// this obstacle guards.
/// </summary>
public class Obstacle : MonoBehaviour 
{
	
	public bool up;    					//Рычаг который отвечает за направление в верх
	public bool down;					//Рычаг который отвечает за направление в низ
	public bool left;					//Рычаг который отвечает за направление в лево
	public bool right;					//Рычаг который отвечает за направление в право
	public GameObject upG; 				//объект для рычага up
  	public GameObject downG;   			//объект для рычага down
   	public GameObject leftG;   			//объект для рычага left
   	public GameObject rightG;  			//объект для рычага right
	public string colname;       			//Имя объекта последнего столкновения
	
	void Start () 			// Используется при создании 
	{
		// в этих переменных находим имена следующих объектов
		upG = GameObject.Find("up");
		downG = GameObject.Find("down");
		leftG = GameObject.Find("left");
		rightG = GameObject.Find("right");
	}

	void OnTriggerEnter(Collider coll)  // Выявляет наличия столкновения
	{
		colname = coll.name;
			if(up)  //если отдельный стол создается с этими переменными то..
			{
				if(coll.name == "up" || coll.name == "upDown")  //если столкнется с одним из этих имен то...
				{
					// Both fields are set so the lever stops in its C# and its script counterpart
					// alike.
					upG.GetComponent<GoUp>().flower = false;  //рычаг будет отключен  C#
					upG.GetComponent<GoUp>().trigdetect = 1; //будет отключен и Js
				}
			}
			if(down) //если нижняя длинная половина доски dowm то...
			{
				if(coll.name == "down" || coll.name == "downDown") //...столкновение произойдет с этими именами
				{
					downG.GetComponent<GoDown>().flower = false;  //после чего выключиться рычаг
					downG.GetComponent<GoDown>().trigdetect = 1;  //и Js
				}
			}
			if(left) //если левая длинная половина доски left то...
			{
				if(coll.name == "left" || coll.name == "leftDown") //...столкновение произойдет с этими именами
				{
					leftG.GetComponent<GoLeft>().flower = false; //после чего выключиться рычаг
					leftG.GetComponent<GoLeft>().trigdetect = 1; //и Js
				}
			}
			if(right) //если право длинная половина доски right то...
			{
				if(coll.name == "right" || coll.name == "rightDown") //...столкновение произойдет с этими именами
				{
					rightG.GetComponent<GoRight>().flower = false; //после чего выключиться рычаг
					rightG.GetComponent<GoRight>().trigdetect = 1; //и Js
				}
			}
	}
	void Update ()
	{
	}

}
