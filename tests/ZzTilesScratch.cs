using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
public class Spy : MonoBehaviour { public System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
 void OnTriggerEnter(Collider c) { log.Add(Time.time + " enter " + c.name); } void OnTriggerExit(Collider c) { log.Add(Time.time + " exit " + c.name); } }
public class ZzTilesScratch : BoardTest
{
	[Fact]
	public void Dump()
	{
		GameObject most = null;
		Level(() =>
		{
			most = On("most", 1, 0, typeof(AudioSource), typeof(RotateMost), typeof(Spy));
			most.GetComponent<BoxCollider>().size = new Vector3(2.5f, 6, 2.5f);
			var r = most.GetComponent<RotateMost>();
			r.Rote = Obj("Rote", 0, 0, 0);
			r.up_right = Obj("up_right", 0, 0, 0, typeof(MeshRenderer)); r.down_right = Obj("down_right", 0, 0, 0, typeof(MeshRenderer));
			r.down_left = Obj("down_left", 0, 0, 0, typeof(MeshRenderer)); r.up_left = Obj("up_left", 0, 0, 0, typeof(MeshRenderer));
			r.Cup = r.Cright = r.Cdown = r.Cleft = Obj("x", 0, 0, 30);
		});
		var log = most.GetComponent<Spy>().log;
		log.Add("moved " + ExampleLevel.Move('R') + " enable " + most.GetComponent<RotateMost>().enable);
		log.AddRange(Host.Errors);
		File.WriteAllLines("/tmp/tiles-dump.txt", log);
	}
}
