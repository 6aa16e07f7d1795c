// Stand-in for the Unity engine's 2D physics: bodies fall and move by their velocity each frame,
// and a body's box is pushed out of the boxes it runs into.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		internal static HashSet<Tuple<GameObject, GameObject>> contacts = new HashSet<Tuple<GameObject, GameObject>>();
		public Vector2 velocity;
		public float gravityScale = 1;

		// One fixed step of a force on a body of mass 1.
		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>()) {
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				body.transform.position = body.transform.position + body.velocity * dt;
				if (body.GetComponent<BoxCollider2D>() != null) {
					foreach (BoxCollider2D other in Engine.Active<BoxCollider2D>()) {
						if (other.gameObject != body.gameObject) {
							body.Collide(other.gameObject);
						}
					}
				}
			}
		}

		// Boxes of localScale (x, y) around the positions; touching goes on until they part.
		private void Collide(GameObject other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.localScale, sb = other.transform.localScale;
			float overlapX = (sa.x + sb.x) / 2 - Math.Abs(a.x - b.x);
			float overlapY = (sa.y + sb.y) / 2 - Math.Abs(a.y - b.y);
			Tuple<GameObject, GameObject> pair = Tuple.Create(gameObject, other);
			if (overlapX < -1e-3f || overlapY < -1e-3f) {
				contacts.Remove(pair);
			}
			if (overlapX <= 0 || overlapY <= 0) {
				return;
			}
			if (overlapX < overlapY) {
				a.x += Math.Sign(a.x - b.x) * overlapX;
				velocity.x = 0;
			} else {
				a.y += Math.Sign(a.y - b.y) * overlapY;
				velocity.y = 0;
			}
			transform.position = a;
			if (!contacts.Add(pair)) {
				return;
			}
			foreach (GameObject hit in new[] { gameObject, other }) {
				foreach (MonoBehaviour script in hit.components.OfType<MonoBehaviour>().ToList()) {
					Engine.Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = hit == other ? gameObject : other });
				}
			}
		}
	}

	public class BoxCollider2D : Behaviour
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}
}
