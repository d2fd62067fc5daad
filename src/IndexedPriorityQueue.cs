using UnityEngine;
using System;

public abstract class IComparator<T>
{
	public abstract bool Compare(T a, T b);
}

/** A templated indexed priority queue class.
 * 
 * NOTE: Assumes that objects in the queue have zero based sequential IDs.
 *       These can be integer index for tables or graph nodes!
 * 
 * NOTE: Heap position zero is not used.
 */
public class IndexedPriorityQueue<
	T, 
	Comparator
> where Comparator : IComparator<T>, new()
{
	// The backing array with the queue
	private T[] _objects;
	/// <summary>
	/// _heap maps heap slot to object index; _heapInverse maps object index back to slot, and Swap
	/// keeps them in step.
	/// </summary>
	private int[] _heap;
	private int[] _heapInverse;
	
	// The sort criteria for our queue
	private Comparator _comparator;
	
	// The number of entries in the queue
	private int _size;
	
	/// <summary>
	/// Initializes a new instance of the IndexedPriorityQueue class.
	/// </summary>
	/// <param name='maxSize'>
	/// Max size.
	/// </param>
	public IndexedPriorityQueue(int maxSize)
	{
		Reset(maxSize);
		_comparator = new Comparator();
	}
		
	/// <summary>
	/// Insert the specified index and value.
	/// </summary>
	/// <param name='index'>
	/// Insert's the object at index.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	public void Insert(int index, T value)
	{
		// Slots start at 1; index must be below maxSize and not already queued, or the heap is
		// corrupted.
		_size++;
		_objects[index] = value;
		_heapInverse[index] = _size;
		_heap[_size] = index;
		SortUpward(_size);
	}
	
	/// <summary>
	/// Returns the top object of the queue.
	/// </summary>
	/// <returns>
	/// The top.
	/// </returns>
	public T Top()
	{
		// On an empty queue this reads slot 1, which is unused or stale.
		return (_objects[_heap[1]]);
	}
	
	/// <summary>
	/// Pops the queue and returns what it pops.
	/// </summary>
	public T Pop()
	{
		if(_size == 0)
			return default(T);
		// The top moves to the old last slot, outside the heap, where it is read back after the
		// sift.
		Swap(1, _size--);
		SortDownward(1);
		// _size + 1 is the slot the popped entry was swapped into.
		return (_objects[_heap[_size + 1]]);
	}
	
	/// <summary>
	/// Update the specified index and obj.
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void Update(int index, T obj)
	{
		// Compare decides order, so changing a key must be followed by a re-sift.
		_objects[index] = obj;
		Update(index);
	}
	
	/// <summary>
	/// Updates the index and object upward in the tree.
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void UpdateUpward(int index, T obj)
	{
		_objects[index] = obj;
		UpdateUpward(index);
	}
	
	/// <summary>
	/// Updates the index and object down in the tree.
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void UpdateDownward(int index, T obj)
	{
		_objects[index] = obj;
		UpdateDownward(index);
	}
	
	// -----------------------------
	
	public void Update(int index)
	{
		// Sifting both ways handles a change in either direction; only one of them moves the
		// entry.
		SortUpward(_heapInverse[index]);
		SortDownward(_heapInverse[index]);
	}
	
	public void UpdateUpward(int index)
	{
		SortUpward(_heapInverse[index]);
	}

	public void UpdateDownward(int index)
	{
		SortDownward(_heapInverse[index]);
	}
	
	/// <summary>
	/// Clears the queue.
	/// </summary>
	public void Clear()
	{
		// Old entries stay in the arrays but are ignored once _size is zero.
		_size = 0;
	}
	
	/// <summary>
	/// Resets the queue and resizes it to the specified maxSize. No underlying objects
	/// are changed, as you cannot modify generic types in that way.
	/// </summary>
	/// <param name='maxSize'>
	/// Max size.
	/// </param>
	public void Reset(int maxSize)
	{
		_objects = new T[maxSize];
		// One longer because slot 0 is unused: maxSize 4 uses slots 1 to 4.
		_heap = new int[maxSize+1];
		_heapInverse = new int[maxSize];
		_size = 0;
	}
	
	/// <summary>
	/// Gets the size of the queue.
	/// </summary>
	/// <value>
	/// The size.
	/// </value>
	public int size 		{ get { return _size; } }
	
	/// <summary>
	/// Determines whether the queue is empty.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance is empty; otherwise, <c>false</c>.
	/// </value>
	public bool empty 		{ get { return _size == 0; } }
	
	/// <summary>
	/// Sorts the queue index upward into an approximate order.
	/// </summary>
	/// <param name='i'>
	/// The queue index to sort upward.
	/// </param>
	private void SortUpward(int i)
	{
		// Compare(a, b) true means a ranks above b, so a less-than comparator gives a min-heap.
		while((i > 1) && _comparator.Compare(_objects[_heap[i]], _objects[_heap[Parent(i)]]))
		{
			Swap(i, Parent(i));
			i = Parent(i);
		}
	}
	
	/// <summary>
	/// Sorts the queue index downward into an approximate order.
	/// </summary>
	/// <param name='i'>
	/// The queue index to sort downward.
	/// </param>
	private void SortDownward(int i)
	{
		while(FirstChild(i) <= _size)
		{
			int child = FirstChild(i);
			// Picks the better of the two children; child < _size checks that the second child
			// exists.
			if(child < _size && _comparator.Compare(_objects[_heap[child + 1]], _objects[_heap[child]]))
				++child;
			if(_comparator.Compare(_objects[_heap[child]], _objects[_heap[i]]))
			{
				Swap(child, i);
				i = child;
			} 
			else 
				break;
		}
	}
			
	
	/// <summary>
	/// Swaps the membership at the two specified indexes i and j.
	/// </summary>
	/// <param name='i'>
	/// An index to a heap member.
	/// </param>
	/// <param name='j'>
	/// A different index to a heap member.
	/// </param>
	private void Swap(int i, int j)
	{
		int tmp = _heap[i];
		_heap[i] = _heap[j];
		_heap[j] = tmp;
		
		_heapInverse[_heap[i]] = i;
		_heapInverse[_heap[j]] = j;
	}
	
	/// <summary>
	/// Parent index of the specified child index i.
	/// </summary>
	/// <returns>
	/// The parent index.
	/// </returns>
	/// <param name='i'>
	/// The child index.
	/// </param>
	private int Parent(int i) 		
	{ 
		// Slot 5's parent is 2, and its children are 10 and 11.
		return i / 2; 
	}
	
	/// <summary>
	/// First child index of the specified parent index i.
	/// </summary>
	/// <returns>
	/// The first child index.
	/// </returns>
	/// <param name='i'>
	/// The parent index.
	/// </param>
	private int FirstChild(int i)	
	{ 
		return i * 2; 
	}
	
	/// <summary>
	/// Second child index of the specified parent index i.
	/// </summary>
	/// <returns>
	/// The second child index.
	/// </returns>
	/// <param name='i'>
	/// The parent index.
	/// </param>
	private int SecondChild(int i)	{ return i * 2 + 1; }
}
