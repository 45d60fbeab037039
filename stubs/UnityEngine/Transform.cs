// Stand-in for the Unity engine: Transform. Positions add up along the parents; no parent rotation or scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 forward {
			get {
				double pitch = rotation.eulerAngles.x * Math.PI / 180, yaw = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
			set {
				rotation = Quaternion.Euler((float)(-Math.Asin(value.y) * 180 / Math.PI), (float)(Math.Atan2(value.x, value.z) * 180 / Math.PI), 0);
			}
		}

		/// <summary>
		/// Only a direct child's exact name matches; Unity also accepts a slash-separated path.
		/// </summary>
		public Transform Find(string name) {
			return children.Find(child => child.name == name);
		}

		/// <summary>
		/// Adds the Euler angles, while Unity composes the turn as a quaternion in local space.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			Vector3 angles = rotation.eulerAngles;
			rotation = Quaternion.Euler(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
