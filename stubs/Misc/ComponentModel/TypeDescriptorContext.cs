// Stand-in for the outside component-model library's TypeDescriptorContext
// (Syncfusion.ComponentModel): the ITypeDescriptorContext 001's EditorForm hands to a
// CollectionEditor — the edited object, the edited property and a service provider.
using System;
using System.ComponentModel;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// An <see cref="ITypeDescriptorContext"/> for one property of one object; services come from
	/// <see cref="ServiceProvider"/>.
	/// </summary>
	public class TypeDescriptorContext : ITypeDescriptorContext
	{
		private readonly object instance;
		private readonly PropertyDescriptor propertyDescriptor;
		private IServiceProvider serviceProvider;

		public TypeDescriptorContext(object instance, PropertyDescriptor propertyDescriptor)
		{
			this.instance = instance;
			this.propertyDescriptor = propertyDescriptor;
		}

		/// <summary>Where <see cref="GetService"/> looks services up.</summary>
		public IServiceProvider ServiceProvider
		{
			get { return serviceProvider; }
			set { serviceProvider = value; }
		}

		public IContainer Container
		{
			get { return null; }
		}

		public object Instance
		{
			get { return instance; }
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get { return propertyDescriptor; }
		}

		public void OnComponentChanged()
		{
		}

		public bool OnComponentChanging()
		{
			return true;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(ITypeDescriptorContext))
				return this;
			return serviceProvider != null ? serviceProvider.GetService(serviceType) : null;
		}
	}
}
