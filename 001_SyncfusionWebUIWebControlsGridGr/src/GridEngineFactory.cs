/*
 * Keeps a replaceable GridEngineFactoryBase that CreateEngine delegates to, and builds a default
 * one lazily when none is set. Assigning a different factory raises FactoryChanged, whose handler
 * list is one static delegate shared by all threads, with add and remove synchronized.
 */
using System;
using System.Collections.Generic;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public sealed class GridEngineFactory
	{
		// Per-thread
        [ThreadStatic]
        static GridEngineFactoryBase factory;

        static EventHandler factoryChanged;

        // Occurs when the factory is changed.
        public static event EventHandler FactoryChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                factoryChanged = (EventHandler)System.Delegate.Combine(factoryChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                factoryChanged = (EventHandler)System.Delegate.Remove(factoryChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the factory used to create GridEngines.
        /// </summary>
        /// <value>The factory used to create GridEngines.</value>
        public static GridEngineFactoryBase Factory
        {
            get
            {
                if (factory == null)
                {
                    factory = new GridEngineFactoryBase(true);
                }
                return factory;
            }
            set
            {
                // This is a reference check, so reassigning the same factory raises nothing, while
                // assigning null raises the event and the next read builds a new default.
                if( factory != value )
                {
                    factory = value;
                    EventHandler handler = factoryChanged;
                    if( handler != null )
                        handler(typeof(GridEngineFactory), EventArgs.Empty);
                }
            }
        }

        public static GridEngine CreateEngine()
        {
            return Factory.CreateEngine();
        }
	}
}
