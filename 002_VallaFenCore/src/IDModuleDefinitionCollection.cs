/*
 * Typed list of module definitions built on CollectionBase. ContainsModule finds a module by
 * controller and bus address rather than by reference, returning the first match or null.
 */
using System.Collections;

namespace VallaFen.Core
{
	public class IDModuleDefinitionCollection : CollectionBase
	{
		public IDModuleDefinitionCollection():base()
		{
		}
		public int Add(IDModuleDefinition item)
		{
			List.Add(item);
			return this.IndexOf(item);

		}
		public void  Remove(IDModuleDefinition item)
		{
			List.Remove(item);
		}
		public void  Remove(int index)
		{

			// Removes by looking up the item, so if the same instance appears twice, the first
			// occurrence goes rather than the one at index.
			List.Remove(List[index]);
		}
		public bool Contains(IDModuleDefinition item)
		{
			return List.Contains(item);
		}
		public IDModuleDefinition this[int index]  
		{
			get {return List[index] as IDModuleDefinition;}
		}
		public int IndexOf(IDModuleDefinition item)
		{
			return List.IndexOf(item);
		}
		public IDModuleDefinition ContainsModule(IDModuleDefinition item)
		{
			return this.ContainsModule(item.HWController,item.HWAddress);
		}
		public IDModuleDefinition ContainsModule(int HWController, int HWModule)
		{
			for (int i=0;i<this.List.Count;i++)
			{
				if (((IDModuleDefinition)List[i]).HWAddress==HWModule && ((IDModuleDefinition)List[i]).HWController==HWController)
				{
					return (IDModuleDefinition)List[i];
				}
			}
			return null;
		}
	}
}
