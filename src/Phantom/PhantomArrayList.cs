/*
 * Wraps a List<T> and forwards every call to it. It offers list names (Add, At, Insert) and deque
 * names (PushBack, PushFront, PopBack), plus an in-place shuffle.
 */
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The games' list type.
	/// </summary>
	public class PhantomArrayList<T> : IEnumerable<T>
	{
		private List<T> m_Items = new List<T>();

		public T this[int i]
		{
			get { return m_Items[i]; }
			set { m_Items[i] = value; }
		}

		public void Add(T item)
		{
			m_Items.Add(item);
		}

		public void PushBack(T item)
		{
			m_Items.Add(item);
		}

		public void PushFront(T item)
		{
			// Inserting at index 0 moves every element up one, so the cost grows with Size.
			m_Items.Insert(0, item);
		}

		public T PopBack()
		{
			// On an empty list Count - 1 is -1, so PopBack, First and Last throw
			// ArgumentOutOfRangeException.
			T item = m_Items[m_Items.Count - 1];
			m_Items.RemoveAt(m_Items.Count - 1);
			return item;
		}

		public T First()
		{
			return m_Items[0];
		}

		public T Last()
		{
			return m_Items[m_Items.Count - 1];
		}

		public void Insert(int i, T item)
		{
			m_Items.Insert(i, item);
		}

		public T At(int i)
		{
			return m_Items[i];
		}

		public int Size()
		{
			return m_Items.Count;
		}

		public void RemoveAt(int i)
		{
			m_Items.RemoveAt(i);
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Fisher-Yates with UnityEngine.Random, so a seeded run shuffles the same way.
		/// </summary>
		public void Shuffle()
		{
			for (int i = m_Items.Count - 1; i > 0; i--)
			{
				// The int Range leaves out its upper bound, so i + 1 lets j equal i; with 3 items,
				// i runs 2 then 1.
				int j = UnityEngine.Random.Range(0, i + 1);
				T tmp = m_Items[i];
				m_Items[i] = m_Items[j];
				m_Items[j] = tmp;
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}
}
