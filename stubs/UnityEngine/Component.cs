// Stand-in for UnityEngine.Component, Transform, Behaviour, MonoBehaviour and Animation. Transform
// keeps a plain hierarchy: a world position is the sum of the local positions above it, since the
// renderer's rotations and scales are not rebuilt. MonoBehaviour's Invoke and coroutines run in
// Host's loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>The first T on this object or, depth first, on an object below it.</summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
			{
				found = transform.children[i].GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>The first T on this object or on an object above it.</summary>
		public T GetComponentInParent<T>()
		{
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform m_parent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				if (m_parent != null)
				{
					m_parent.children.Remove(this);
				}
				m_parent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = Quaternion.Euler(localRotation.eulerAngles + axis * angle);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the named method after time seconds of scaled time, even while the object is inactive.</summary>
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.AddTimer(this, () => Host.Call(this, methodName), time, repeatRate, methodName);
		}

		public void CancelInvoke(string methodName)
		{
			Host.RemoveTimers(this, methodName);
		}

		/// <summary>Runs the routine up to its first yield; Host resumes it while the object is active.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Find(GetType(), methodName).Invoke(this, null));
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public bool Play()
		{
			isPlaying = true;
			return true;
		}
	}
}
