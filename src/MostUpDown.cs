using UnityEngine;

/// <summary>
/// Trigger on one side of a sphere; raises the bridge on contact and, once a piece is placed,
/// renames the still-open neighbour side so it is blocked.
/// </summary>
public class MostUpDown : MonoBehaviour {
	public GameObject most;
	public GameObject Gorizontal;
	public bool updonw = false; 	// обозначение для вертикального моста
	public bool rl = false;			// обозначение для горизонтального моста
	public bool Point = false;		//Обозначение центрального моста
	public enum Storona{ left, right, up, down };  //обозначение сторон сфер
	public Storona storona;
	public bool Exit = false;				   //Выход из сторон сфер
	public GameObject Sphere;				   //Сфера-2
	[HideInInspector]
	public GameObject GlobalObj;			   //Обозначение глобального объекта
	public string CollName;   				   // имя объекта для проверки

	void Start () 			// Используется при создании 
	{
		Sphere = GameObject.Find("Sphere2");
		GlobalObj = GameObject.Find("GLOBAL");
		// The side comes only from the object's own name; any other name leaves storona at its
		// default, left.
		if(this.name == "inleft" || this.name == "Exitinleft")
		{
			storona = Storona.left;
		}
		if(this.name == "inright" || this.name == "Exitinright")
		{
			storona = Storona.right;
		}
		if(this.name == "inup" || this.name == "Exitinup")
		{
			storona = Storona.up;
		}
		if(this.name == "indown" || this.name == "Exitindown")
		{
			storona = Storona.down;
		}
		if(this.name == "Exitinleft" || this.name == "Exitinright" || this.name == "Exitinup" || this.name == "Exitindown") //Ищет имя объекта и отмечает выход
		{
			Exit = true;
		}
	}

	void OnTriggerEnter (Collider coll)  // Выявляет наличия столкновения
	{
		CollName = coll.name;
		// A vertical bridge rises to height 7 and a horizontal one to 10; x and z are kept.
		if(updonw)  //для вертикального моста лежного в 3 плоскости
		{
			if(coll.name == "Sphere2" || coll.name == "Cube")
			{
				most.transform.position = new Vector3(most.transform.position.x,7f,most.transform.position.z);
			}
		}
		if(rl)      //для горизонтального моста лежного в 3 плоскости
		{
			if(coll.name == "Sphere2" || coll.name == "Cube")
			{
				most.transform.position = new Vector3(most.transform.position.x,10f,most.transform.position.z);
			}
		}
		// Если имя совпадет с перечисленными именами тогда произойдет действий описанное в коде
		if(coll.name == "Sphere2")  
		{
			// Renaming this trigger to "Cube" marks the side as filled, which is what the
			// neighbour checks below compare against.
			this.name = "Cube";
			// The count rises on every enter by "Sphere2", so a repeated enter counts twice.
			Gorizontal.GetComponent<GorizontalMost>().countcube ++;
			// When three sides are filled and the piece did not come from the left, the last open
			// side on the right is renamed and so no longer matches "Cube".
			if(Gorizontal.GetComponent<GorizontalMost>().colldown.name == "Cube" && //если снизу кубик
			   Gorizontal.GetComponent<GorizontalMost>().collup.name == "Cube" && //если сверху кубик
			   Gorizontal.GetComponent<GorizontalMost>().collleft.name == "Cube" && //если слева кубик
			   storona != Storona.left && // если положили сферу не со стороны "Left" то...
			   Gorizontal.GetComponent<GorizontalMost>().collright.name != "Cube") // если справа сфера не кубик
				{
					Gorizontal.GetComponent<GorizontalMost>().collright.name = "NoRight"; // тогда имя сферы изменится на NoRight
				}
			// Same rule for the left side: three filled, piece not from the right, left still
			// open.
			if(Gorizontal.GetComponent<GorizontalMost>().colldown.name == "Cube" && //если снизу кубик
			   Gorizontal.GetComponent<GorizontalMost>().collup.name == "Cube" && //если сверху кубик
			   Gorizontal.GetComponent<GorizontalMost>().collright.name == "Cube" && //если справа кубик
			   storona != Storona.right && // если положили сферу не со стороны "Right" то...
			   Gorizontal.GetComponent<GorizontalMost>().collleft.name != "Cube") // если слева сфера не кубик
				{
					Gorizontal.GetComponent<GorizontalMost>().collleft.name = "NoLeft"; // тогда имя сферы изменится на NoLeft
				}
			// Same rule for the top side.
			if(Gorizontal.GetComponent<GorizontalMost>().colldown.name == "Cube" && //если снизу кубик
			   Gorizontal.GetComponent<GorizontalMost>().collleft.name == "Cube" && //если слева кубик
			   Gorizontal.GetComponent<GorizontalMost>().collright.name == "Cube" && //если справа кубик
			   storona != Storona.down && // если положили сферу не со стороны "Down" то...
			   Gorizontal.GetComponent<GorizontalMost>().collup.name != "Cube") // если сверху сфера не кубик
				{
					Gorizontal.GetComponent<GorizontalMost>().collup.name = "NoUp"; // тогда имя сферы изменится на NoUp
				}
			// Same rule for the bottom side.
			if(Gorizontal.GetComponent<GorizontalMost>().collup.name == "Cube" && //если сверху кубик
			   Gorizontal.GetComponent<GorizontalMost>().collleft.name == "Cube" && //если слева кубик
			   Gorizontal.GetComponent<GorizontalMost>().collright.name == "Cube" && //если справа кубик
			   storona != Storona.up && // если положили сферу не со стороны "Up" то...
			   Gorizontal.GetComponent<GorizontalMost>().colldown.name != "Cube") // если снизу сфера не кубик
				{
					Gorizontal.GetComponent<GorizontalMost>().colldown.name = "NoDown"; // тогда имя сферы изменится на NoDown
				}
		}
	}
	void OnTriggerExit(Collider ozer)  // Срабатывает при выхода объекта за пределы сфер
	{

	}
	void OnMouseDown()
	{
	}
	
}
