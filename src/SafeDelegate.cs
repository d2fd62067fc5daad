// 0 params
[System.Serializable]
public class SafeDelegate
{
	/// <summary>
	/// The parameterless delegate type; Method holds the target and may stay null.
	/// </summary>
	public delegate void MethodT();
	/// <summary>
	/// Plain assignment replaces any earlier target, while += chains several, and Execute runs all
	/// of them.
	/// </summary>
	public MethodT Method;
	
	/// <summary>
	/// Leaves Method null, so Execute does nothing until a target is assigned.
	/// </summary>
	public SafeDelegate() { }
	public SafeDelegate(MethodT m) { Method = m; }
	/// <summary>
	/// Invokes Method only when it is non-null, so an unassigned instance does nothing instead of
	/// throwing NullReferenceException.
	/// </summary>
	public void Execute() { if(Method != null) Method(); }
}

// 1 param
[System.Serializable]
public class SafeDelegate<Arg1T>
{
	public delegate void MethodT(Arg1T a1);
	public MethodT Method;
	
	public SafeDelegate() { }
	public SafeDelegate(MethodT m) { Method = m; }
	/// <summary>
	/// Same null check; the argument is discarded when no method is set.
	/// </summary>
	public void Execute(Arg1T a1) { if(Method != null) Method(a1); }
}

// 2 params
[System.Serializable]
public class SafeDelegate<Arg1T, Arg2T>
{
	public delegate void MethodT(Arg1T a1, Arg2T a2);
	public MethodT Method;
	
	public SafeDelegate() { }
	public SafeDelegate(MethodT m) { Method = m; }
	/// <summary>
	/// Same as the one-parameter version, passing both arguments in order.
	/// </summary>
	public void Execute(Arg1T a1, Arg2T a2) { if(Method != null) Method(a1, a2); }
}

// 3 params
[System.Serializable]
public class SafeDelegate<Arg1T, Arg2T, Arg3T>
{
	public delegate void MethodT(Arg1T a1, Arg2T a2, Arg3T a3);
	public MethodT Method;
	
	public SafeDelegate() { }
	public SafeDelegate(MethodT m) { Method = m; }
	/// <summary>
	/// Same pattern, passing three arguments in order.
	/// </summary>
	public void Execute(Arg1T a1, Arg2T a2, Arg3T a3) { if(Method != null) Method(a1, a2, a3); }
}

// 4 params
[System.Serializable]
public class SafeDelegate<Arg1T, Arg2T, Arg3T, Arg4T>
{
	public delegate void MethodT(Arg1T a1, Arg2T a2, Arg3T a3, Arg4T a4);
	public MethodT Method;
	
	public SafeDelegate() { }
	public SafeDelegate(MethodT m) { Method = m; }
	/// <summary>
	/// Same pattern with four arguments.
	/// </summary>
	public void Execute(Arg1T a1, Arg2T a2, Arg3T a3, Arg4T a4) { if(Method != null) Method(a1, a2, a3, a4); }
}

// 5 params
[System.Serializable]
public class SafeDelegate<Arg1T, Arg2T, Arg3T, Arg4T, Arg5T>
{
	public delegate void MethodT(Arg1T a1, Arg2T a2, Arg3T a3, Arg4T a4, Arg5T a5);
	public MethodT Method;
	
	public SafeDelegate() { }
	public SafeDelegate(MethodT m) { Method = m; }
	/// <summary>
	/// Same pattern with five arguments.
	/// </summary>
	public void Execute(Arg1T a1, Arg2T a2, Arg3T a3, Arg4T a4, Arg5T a5) { if(Method != null) Method(a1, a2, a3, a4, a5); }
}
