/*
 * Builds an in-memory tree of named nodes. StartObject adds a child under the current node and
 * moves into it, AddValue stores a value on the current node, and EndObject climbs back to the
 * parent. Calls must be balanced for later values to land on the intended node, and a repeated
 * name under one node makes Dictionary.Add throw ArgumentException.
 */
using UnityEngine;
using System.Collections.Generic;

public class ISerializerNode
{
	public ISerializerNode ParentNode;
	public Dictionary<string, object> Values;
	public Dictionary<string, ISerializerNode> Children;
	public ISerializerNodeType NodeType;
	public string Name;
	
	public ISerializerNode()
	{
		ParentNode = null;
		Values = new Dictionary<string, object>();
		Children = new Dictionary<string, ISerializerNode>();
		NodeType = ISerializerNodeType.UNKNOWN;
		Name = string.Empty;
	}
}

public class ISerializer
{
	private ISerializerNode RootNode;
	private ISerializerNode CurrNode;
	
	public ISerializer()
	{
		RootNode = new ISerializerNode();
		RootNode.NodeType = ISerializerNodeType.ROOT;
		CurrNode = RootNode;
	}
	
	public ISerializerNode GetRootNode()
	{
		return RootNode;	
	}
	
	public virtual void StartObject(string name)
	{
		ISerializerNode node = new ISerializerNode();
		node.ParentNode = CurrNode;
		node.NodeType = ISerializerNodeType.OBJECT;
		node.Name = name;
		CurrNode.Children.Add(name, node);
		CurrNode = node;
	}
	
	public virtual void EndObject()
	{
		// An unmatched EndObject at the root leaves CurrNode null, because the root's ParentNode
		// is null.
		CurrNode = CurrNode.ParentNode;
	}
   
	public virtual void AddValue<T>(string name, T value)
	{
		CurrNode.Values.Add(name, value);	
	}
}
