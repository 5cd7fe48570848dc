/*
 * Serves as the server-side runtime for a data grid and its client script object. On render it
 * registers the grid scripts and writes short-keyed client-only properties. It also appends
 * column, behavior and client-binding state objects in a fixed positional order. On postback
 * LoadClientObjects reads that same order back, storing the column and behavior slices in fields
 * that LoadClientCollections and LoadClientObjectsTransactionList later consume. Queued client
 * actions are then sent either to the grid or to the behavior named as their owner. The _copyIndex
 * flag, read through CopyVisibleIndex, is cleared while field state is copied into a header
 * layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Connects the grid control to the shared run-time pipeline, overriding its save, load, style
	/// and event hooks with grid-specific steps.
	/// </summary>
	internal class GridBot : RunBot
	{
		protected internal const string CssStylePrefix = "igg_";
		protected internal const string CssFileName = "ig_dataGrid.css";

		/// <summary>
		/// Typed view of the control passed to the constructor. It comes from an as cast, so it is
		/// null when that control is not a grid.
		/// </summary>
		WebDataGrid _grid;
		/// <summary>
		/// Index in the client object list where SaveClientObjects placed the binding data context.
		/// It is only set when client rendering is on, otherwise it keeps its default of 0, and it
		/// is sent to the client as "cbdci".
		/// </summary>
		int _positionOfClientBindingDataContext;
		/// <summary>
		/// Every object after the second count marker, as read by LoadClientObjects. It is null
		/// until that runs, and HasOtherCollectionData reports whether it is set.
		/// </summary>
		object[] _behaviorClientObjects;		
		/// <summary>
		/// Slice of positional state objects for the internal columns, one slot per internal
		/// column, in the order SaveClientObjects wrote them.
		/// </summary>
		object[] _internalColumnsClientObjects;
		/// <summary>
		/// Read through CopyVisibleIndex. It is false only while field state is being copied under
		/// a header layout.
		/// </summary>
		bool _copyIndex = true;

		public GridBot( IControlMain iControlMain )
			: base( iControlMain )
		{
			_grid = iControlMain as WebDataGrid;
		}

		public WebDataGrid Grid
		{
			get { return _grid; }
		}

		#region Overrides

		protected override StyleBot CreateStyleBot( )
		{
			return new GridStyleBot( Control, this );
		}

        /// <summary>
        /// The client component is created under the control ID, with the grid's client type name.
        /// </summary>
        protected internal override void PopulateScriptDescriptor( System.Web.UI.ScriptBehaviorDescriptor descriptor )
		{
			base.PopulateScriptDescriptor( descriptor );

			descriptor.Name = Control.ID;
			descriptor.Type = "Infragistics.Web.UI.WebDataGrid";
		}

		/// <summary>
		/// Virtual so a derived bot can point the script references at a different assembly.
		/// </summary>
		protected virtual string AssemblyName
		{
			get
			{
				return typeof( GridBot ).Assembly.FullName;
			}
		}

		/// <summary>
		/// References are added in this sequence: the base script, editor providers when needed,
		/// the main grid script, client binding when client rendering is on, and the shared
		/// animation script. Behaviors then append their own references to the same list.
		/// </summary>
		protected override void RegisterScripts( List<ScriptReference> scriptReferences )
		{
			ScriptReference sr = new ScriptReference( );
			sr.Assembly = this.AssemblyName;
			
			scriptReferences.Add( ResolveScriptReference( "Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridBase.js" ) );
			if( Grid.ShouldRegisterEditorProviders )
			{
				scriptReferences.Add( ResolveScriptReference( "Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridEditorProviders.js" ) );
			}

			scriptReferences.Add( ResolveScriptReference( "Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGrid.js" ) );

			if( Grid.EnableClientRendering )
			{
				scriptReferences.Add( ResolveScriptReference( "Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridClientBinding.js" ) );
			}

			scriptReferences.Add( ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igAnimation.js") );

			Grid.BehaviorEvents.OnRegisterScripts( scriptReferences );
		}

		protected override void SaveClientProperties( )
		{
			// Positional slot 1 of the grid's four slots (see PropCount) carries the current row
			// count.
			SetValue( 1, Grid.Rows.Count );

			if( Grid.IsWidthEmpty )
			{
				WriteClientOnlyProperty( "we", "true" );
			}
			else
			{
				WriteClientOnlyProperty( "we", "false" );
			}

			if( Grid.IsSetVisibleOnClient )
			{
				WriteClientOnlyProperty( "sv", "1" );
			}

			WriteClientOnlyProperty( "shH", Grid.ShowHeader );
			// Booleans written as text are lowercased so the client reads them as script literals,
			// for example True becomes "true".
			WriteClientOnlyProperty( "ea", Grid.EnableAjax.ToString( ).ToLower( ) );
			WriteClientOnlyProperty( "en", Grid.Enabled.ToString( ).ToLower( ) );
			WriteClientOnlyProperty( "ti", Grid.TabIndex );

			WriteClientOnlyProperty( "ecr", this._grid.EnableClientRendering );
			WriteClientOnlyProperty( "cbc", this._grid.ClientBindingSettings.Count );

			if( this.Grid.EnableClientRendering )
			{
				// The row template is built from the renderer only in client-rendering mode. The
				// renderer is cast through object to the client renderer type.
				WriteClientOnlyProperty( "tmpl", ( (GridClientRenderer)(object)this._grid.Renderer ).GenerateRowTemplate( ) );

				if( Grid.HasEmptyRowsTemplate )
				{
					WriteClientOnlyProperty( "ertmpl", ( (GridClientRenderer)(object)this._grid.Renderer ).GenerateEmptyRowsTemplate( ) );
				}
			}

			// Role index 6 matches the "Alt" role defined in AppStyleInfo, so alternate rows get
			// that role's class merged with AltItemCssClass.
			WriteClientOnlyProperty( "rac", StyleBot.GetStyleClassString( 6, Grid.AltItemCssClass ) );
			// Sends the index recorded by SaveClientObjects so the client can find the binding
			// data context in the object list.
			WriteClientOnlyProperty( "cbdci", this._positionOfClientBindingDataContext );
			WriteClientOnlyProperty( "dcwidth", Grid.DefaultColumnWidth.ToString( ) );
			if( Grid.HasDateDataKey )
			{
				WriteClientOnlyProperty( "ddkf", Grid._dateIndeces );
			}
			WriteClientOnlyProperty( "hdlay", Grid.HasHeaderLayout );
			// Sent as a string, with "0" when there are no internal columns.
			WriteClientOnlyProperty( "incolcnt", ( Grid.HasColumnsInternal ? Grid.ColumnsInternal.Count.ToString( ) : "0" ) );
			WriteClientOnlyProperty( "hmcf", Grid.HasMultiColFooters );

			// Grid-specific client-only properties are written before the base class serializes
			// the rest.
			base.SaveClientProperties( );
		}

		/// <summary>
		/// The layout is base objects, a column count, the internal columns, a behavior count, the
		/// enabled behaviors, and then (with client rendering) the binding context and each
		/// binding. For example, 2 internal columns and 3 behaviors with the second disabled give
		/// [..., Count(2), c0, c1, Count(2), b0, b2]. LoadClientObjects must read in this exact
		/// order.
		/// </summary>
		protected override void SaveClientObjects( ArrayList propertyObjectList )
		{
			base.SaveClientObjects( propertyObjectList );
			
			BehaviorCount behaviorCount = new BehaviorCount( Grid.HasColumnsInternal ? Grid.ColumnsInternal.Count : 0 );
			propertyObjectList.Add( behaviorCount );

			if( Grid.HasColumnsInternal )
			{
				foreach( GridField field in Grid.ColumnsInternal )
				{
					propertyObjectList.Add( field );
				}
			}

			// Marks where the behavior count belongs. That count is only known after the loop, so
			// it is inserted here afterwards.
			int endPosition = propertyObjectList.Count;

			int enabledBehaviorCount = 0;
			// Only enabled behaviors are written. LoadClientCollections likewise skips disabled
			// behaviors when handing out slots, which keeps the two sides aligned.
			for( int i = 0; i < Grid.BehaviorsInternal.Count; i++ )
			{
				if( Grid.BehaviorsInternal[i].Enabled )
				{
					enabledBehaviorCount++;
					propertyObjectList.Add( Grid.BehaviorsInternal[i] );
				}
			}

			// Inserting at endPosition shifts the behaviors up by one, so the count marker comes
			// directly before them.
			propertyObjectList.Insert( endPosition, new BehaviorCount( enabledBehaviorCount ) );

			if( Grid.EnableClientRendering )
			{
				// The position is taken before the Add, so it is the index of the context object
				// itself.
				this._positionOfClientBindingDataContext = propertyObjectList.Count;
				propertyObjectList.Add( Grid.ClientBindingDataContext );

				foreach( ClientBinding clientBinding in this.Grid.ClientBindingSettings )
				{
					propertyObjectList.Add( clientBinding );
				}
			}
		}

		/// <summary>
		/// LoadClientCollections reads field state from collections[0] and editor provider state
		/// from collections[1].
		/// </summary>
		protected override void SaveClientCollections( ArrayList collectionList )
		{
			base.SaveClientCollections( collectionList );

			collectionList.Add( _grid.Fields );
			collectionList.Add( _grid.EditorProviders );
		}

		/// <summary>
		/// Appends a comma and then the grid's JSON data source. Only the columns named here are
		/// included. For example, bound fields on "Id" and "Name", an unbound "Total" and
		/// DataKeyFields "Id" give bound [Id, Name] and unbound [Total].
		/// </summary>
		protected override void WriteAdditionalClientProperties( StringBuilder builder )
		{
			base.WriteAdditionalClientProperties( builder );
			builder.Append( "," );

			List<string> boundFieldNames = new List<string>( );
			List<string> unboundFieldNames = new List<string>();

			for( int i = 0; i < Grid.Fields.Count; i++ )
			{
				ControlDataField field = Grid.Fields[ i ];
				// A bound field name is added only once, even when several columns bind to it.
				// Unbound keys are added without that check.
				if( field is BoundDataField && !boundFieldNames.Contains( ( field as BoundDataField ).DataFieldName ) )
				{
					boundFieldNames.Add( ( field as BoundDataField ).DataFieldName );
				}
				else if( field is UnboundField )
				{
					unboundFieldNames.Add( field.Key );
				}
			}

			// Data key fields are added to the bound list so key values reach the client even when
			// no visible column binds them.
			foreach( string dataKeyField in Grid.DataKeyFields.Split( ',' ) )
			{
				if( !boundFieldNames.Contains( dataKeyField ) )
				{
					boundFieldNames.Add( dataKeyField );
				}
			}

			builder.Append( Grid.GetJSONDataSource( new StringBuilder( ), boundFieldNames, unboundFieldNames ) );
		}

		/// <summary>
		/// Mirrors SaveClientObjects. For example, if the base returns 3, there are 2 internal
		/// columns, 2 enabled behaviors and 1 binding: the first count is read at 3, columns sit at
		/// 4–5, the second count is at 6, and the behavior slice starts at 7. The method then
		/// returns 7 + 2 + (1 + 1) = 11.
		/// </summary>
		protected override int LoadClientObjects( object[] objects )
		{
			int position = base.LoadClientObjects( objects );
			// behaviorCount returns the count of column positional state objects.
			BehaviorCount behaviorCount = new BehaviorCount( 0 );
			( (IClientState)behaviorCount ).LoadClientState( objects[position++] as object[] );

			// the columnsInternal behaviors are also offset by the behaviorCount...
			this._internalColumnsClientObjects = new object[behaviorCount.Count];
			// These are copied out here and applied later in LoadClientCollections, once the
			// columns exist.
			Array.Copy( objects, position, _internalColumnsClientObjects, 0, behaviorCount.Count );
			position += behaviorCount.Count;

			// behaviorCount returns the count of behavior positional state objects.  Enabled Column behaviors are dynamically applied and loaded via the rendering process.
			BehaviorCount enabledBehaviorCount = new BehaviorCount( 0 );
            ( (IClientState)enabledBehaviorCount ).LoadClientState( objects[position++] as object[] );
			// The slice runs to the end of the array, so it also holds any binding context
			// objects. Only the first enabled-behavior-count entries are used as behavior state.
			this._behaviorClientObjects = new object[ objects.Length - position ];
			Array.Copy( objects, position, _behaviorClientObjects, 0, objects.Length - position );

			if( Grid.EnableClientRendering )
			{
				// The extra 1 accounts for the binding data context object that sits before the
				// bindings.
				int clientBindingCount = 1 + Grid.ClientBindingSettings.Count;
				return position + enabledBehaviorCount.Count + clientBindingCount;
			}
			else
			{
				return position + enabledBehaviorCount.Count;
			}
		}

		/// <summary>
		/// Only group fields among the internal columns replay their transaction lists. Each one
		/// then shallow-copies onto the column with the same key. Every behavior replays its
		/// transaction list, enabled or not.
		/// </summary>
		protected override void LoadClientObjectsTransactionList( )
		{
			if( Grid.HasColumnsInternal )
			{
				// This flag stays set while group field state is pushed into the matching grid
				// columns.
				Grid.IsLoadingClientCollections = true;
				for( int i = 0; i < Grid.ColumnsInternal.Count; i++ )
				{
					if( Grid.ColumnsInternal[i] is GroupField )
					{
						( (IClientState)Grid.ColumnsInternal[i] ).LoadTransationList( false );
						GridField gridField = (GridField)Grid.FindColumn( Grid.ColumnsInternal[i].Key );
						if( gridField != null )
							( Grid.ColumnsInternal[i] as GroupField ).ShallowCopyPropertiesTo( gridField );

					}
				}
				Grid.IsLoadingClientCollections = false;
			}


			for( int i = 0; i < Grid.BehaviorsInternal.Count; i++ )
			{
				( (IClientState)Grid.BehaviorsInternal[i] ).LoadTransationList( false );
			}
		}

		/// <summary>
		/// Tells other code whether visible indexes may be copied along with column properties at
		/// this moment.
		/// </summary>
		internal bool CopyVisibleIndex
		{
			get
			{
				return this._copyIndex;
			}
		}

		protected override bool HasOtherCollectionData()
		{
			// True once LoadClientObjects has run, whether or not any behavior slots were present.
			return ( this._behaviorClientObjects != null );
		}

		protected override void LoadClientCollections( object[] collections )
		{
			if( Grid.HasHeaderLayout )
			{
				Grid.IsLoadingClientCollections = true;
			}

			if ( Grid.HasColumnsInternal )
			{
				int columnIndex = 0;
				if ( this._internalColumnsClientObjects != null )
				{
					// columnIndex advances together with i, so internal column i always takes slot
					// i, even when it is not a group field.
					for ( int i = 0; i < Grid.ColumnsInternal.Count; i++, columnIndex++ )
					{
						if ( Grid.ColumnsInternal[i] is GroupField )
						{
							( (IClientState)Grid.ColumnsInternal[i] ).LoadClientState( this._internalColumnsClientObjects[columnIndex] as object[] );

							GridField gridField = (GridField)Grid.FindColumn( Grid.ColumnsInternal[i].Key );
							if ( gridField != null )
								( Grid.ColumnsInternal[i] as GroupField ).ShallowCopyPropertiesTo( gridField );
						}
					}
				}
			}

			int behaviorIndex = 0;
			if( _behaviorClientObjects != null )
			{
                // only apply the client behaviors if we called the SetClientData code path.
                if( Grid.RunBot.SetClientDataCalled || Grid.BehaviorsInternal.Count == _behaviorClientObjects.Length )
				{
					for( int i = 0; i < Grid.BehaviorsInternal.Count; i++ )
					{
                        if( Grid.BehaviorsInternal[i].Enabled )
                        {
                            // if client behaviors are in the postback data being stored in _behaviorClientObjects,
                            // but the server has new behaviors that havent compensated for this yet in their 
                            // SetClientData code path, then continue breaking out of the for loop
                            if( this._behaviorClientObjects.Length <= behaviorIndex )
                            {
                                break;
                            }

                            ( (IClientState)Grid.BehaviorsInternal[i] ).LoadClientState( _behaviorClientObjects[behaviorIndex] as object[] );
                            behaviorIndex++;
                        }
					}
				}
			}

			// Visible indexes are not copied with the field properties under a header layout. They
			// are loaded in one pass at the end instead.
			this._copyIndex = !Grid.HasHeaderLayout;

			// With no field state data an empty dictionary is used, so the loop simply does
			// nothing.
			Dictionary<string, object> fieldStates = ((collections != null && collections.Length > 0) ? collections[0] as Dictionary<string, object> : null) ?? new Dictionary<string, object>();
			foreach( KeyValuePair<string, object> entry in fieldStates )
			{
				// From client previous column layout
				GridField field = Grid.Fields[int.Parse( entry.Key )];
				if( field != null )
				{
					( (IClientState)field ).LoadClientProperties( entry.Value as object[] );
					// From client current column layout which would have been 
					// copied back to previous in the last postback.
					GridField gridfield = ( Grid.HasHeaderLayout ? Grid.FindColumn( field.Key ) : Grid.Columns.FromKey( field.Key ) ) as GridField;
					if( gridfield != null )
					{

						field.CopyPropertiesTo( gridfield );
					}

					if( Grid.HasHeaderLayout )
					{
						// From client current column layout which would have been 
						// copied back to previous in the last postback.
						GridField gridfieldSource = Grid.FindInternalColumn( field.Key ) as GridField;
						if( gridfieldSource != null )
						{
							field.CopyPropertiesTo( gridfieldSource );
						}
					}
				}
			}

			// The flag is restored before the header layout applies the client's visible indexes.
			this._copyIndex = true;
			if( Grid.HasHeaderLayout )
			{
				Grid.HeaderLayout.LoadVisibleIndeciesFromClient( );
			}

			if( ( collections != null ) && ( collections.Length > 1 ) )
			{
				Dictionary<string, object> editorProvidersState = collections[1] as Dictionary<string, object>;

				if( ( editorProvidersState != null ) )
				{
					foreach( KeyValuePair<string, object> item in editorProvidersState )
					{
						string key = item.Key;
						if( key != null && key.Length > 0 )
						{
							try
							{
								// Keys are parsed with the invariant culture. Any exception from
								// parsing, indexing or loading is swallowed, so one bad entry does
								// not stop the remaining providers from loading.
								int providerIndex = int.Parse( item.Key, CultureInfo.InvariantCulture );
								object[] editorState = item.Value as object[];

								// restore the editor provider state
								EditorProviderBase editorProvider = Grid.EditorProviders[providerIndex];
								if( null != editorProvider && null != editorState )
								{
									( (IClientState)editorProvider ).LoadClientProperties( editorState );
								}
							}
							catch( Exception )
							{
								// ignore
							}
						}
					}
				}
			}

			// Base collection handling runs after the grid's own field and editor state is in
			// place.
			base.LoadClientCollections( collections );

			if( Grid.HasHeaderLayout )
			{
				Grid.IsLoadingClientCollections = false;
			}
		}

		/// <summary>
		/// Each field entry is an object[3] holding a field index as text, a positional property
		/// slot and a value. For example {"1", 4, v} sets slot 4 on Fields[1], and the field is
		/// then copied to the matching columns as in LoadClientCollections.
		/// </summary>
		protected override void LoadClientCollectionsTransactionList( object[] collections )
		{
			base.LoadClientCollectionsTransactionList( collections );
			// Unlike LoadClientCollections, this indexes collections[0] with no null or length
			// check.
			Dictionary<string, object> fieldStates = collections[0] as Dictionary<string, object>;
			if( ( fieldStates != null ) && ( fieldStates.Count > 0 ) )
			{
				// The loading flags are set only when there is field state and are cleared at the
				// end of the same block.
				Grid.IsLoadingFieldsFromClient = true;
				if( Grid.HasHeaderLayout )
				{
					Grid.IsLoadingClientCollections = true;
					this._copyIndex = false;
				}
				foreach( KeyValuePair<string, object> entry in fieldStates )
				{
					// Object[3] = {Current key,modifiedstate,modifiedstatevalue}
					object[] state = (object[])entry.Value;
					GridField field = Grid.Fields[int.Parse( (string)state[0] )] as GridField;
					if( field != null )
					{
						( (IClientState)field ).LoadPositionalProperty( (int)state[1], state[2] );
						// From client current column layout which would have been 
						// copied back to previous in the last postback.
						GridField gridfield = ( Grid.HasHeaderLayout ? Grid.FindColumn( field.Key ) : Grid.Columns.FromKey( field.Key ) ) as GridField;
						if( gridfield != null )
						{
							field.CopyPropertiesTo( gridfield );
						}

						if( Grid.HasHeaderLayout )
						{
							// From client current column layout which would have been 
							// copied back to previous in the last postback.
							GridField gridfieldSource = Grid.FindInternalColumn( field.Key ) as GridField;
							if( gridfieldSource != null )
							{
								field.CopyPropertiesTo( gridfieldSource );
							}
						}
					}
				}
				if( Grid.HasHeaderLayout )
				{
					Grid.IsLoadingClientCollections = false;
					this._copyIndex = true;
				}
				Grid.IsLoadingFieldsFromClient = false;
			}
		}

		/// <summary>
		/// The grid has four positional slots. SaveClientProperties writes the row count into slot
		/// 1.
		/// </summary>
		protected override int PropCount
		{
			get { return 4; }
		}

		/// <summary>
		/// Rebuilds the role table on demand, for example after behaviors change. The returned
		/// object is not kept here.
		/// </summary>
		internal void RefreshAppStyleInfo( )
		{
			AppStyleInfo( );
		}

		protected override AppStyleInfo AppStyleInfo( )
		{
			// 11 static roles + the roles of the behaviors
			RoleInfo[] roles = new RoleInfo[11 + Grid.BehaviorsInternal.GetRoleCount( )];
			roles[0] = new RoleInfo( "Control", 0, null, 0 );
			roles[1] = new RoleInfo( "Header", 9, null, 0 );
			roles[2] = new RoleInfo( "HeaderCaption", -1, null, 0 );
			roles[3] = new RoleInfo( "Footer", 10, null, 0 );
			roles[4] = new RoleInfo( "FooterCaption", -1, null, 0 );
			string ie6BugWorkAround = UserAgent.IsIE6 ? "IE6" : string.Empty;
			string ie6Child = UserAgent.IsIE6 ? " " : ">";
			// When the user agent check is false the item selector becomes
			// "TBODY.igg_<set>Item>TR>TD", where <set> is the catalog placeholder. When it is
			// true, the suffix is appended to the class and spaces replace the child combinators.
			string itemSelector = "TBODY.{0}Item{1}{2}TR{2}TD";
			roles[5] = new RoleInfo( "Item" + ie6BugWorkAround, 1, string.Format( itemSelector, CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, ie6BugWorkAround, ie6Child ), 0 );
			string diffSelector = "TBODY{2}TR.{0}Alt{1}{2}TD";
			roles[6] = new RoleInfo( "Alt" + ie6BugWorkAround, 14, string.Format( diffSelector, CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, ie6BugWorkAround, ie6Child ), 100 );
			roles[7] = new RoleInfo( "ScrollbarIntersection", -1, null, 0 );
			roles[8] = new RoleInfo( "HeaderScrollbarIntersection", -1, null, 200 );
			roles[9] = new RoleInfo( "FooterScrollbarIntersection", -1, null, 200 );
			roles[10] = new RoleInfo( "GroupFieldHeaderCaption", -1, null, 2 ); // caption for group field merge.

			int nextIndex = 11;
			// Behavior roles start at index 11, right after the fixed roles. The returned next
			// index is not needed here.
			FillBehaviorsRoleInfoArray( roles, nextIndex, Grid.BehaviorsInternal );

			return new AppStyleInfo( "WebDataGrid", CssFileName, GridBot.CssStylePrefix, roles );
		}

		/// <summary>
		/// Walks behaviors depth-first, so each container's nested behaviors follow its own roles.
		/// It returns the next free index, and a null collection leaves the index unchanged.
		/// </summary>
		private int FillBehaviorsRoleInfoArray( RoleInfo[] roles, int roleIndex, GridBehaviorCollection behaviors )
		{
			if( behaviors == null )
				return roleIndex;

			for( int i = 0; i < behaviors.Count; i++ )
			{
				for( int j = 0; j < ( (IGridBehavior)behaviors[i] ).GetRoleCount( ); j++ )
				{
					// We need to clone because there may be more that one of these behaviors
					RoleInfo roleInfo = ( (IGridBehavior)behaviors[i] ).GetRoleInfo( j );
					// Index is set on the role object from the behavior before it is cloned, so
					// the clone carries the array position.
					roleInfo.Index = roleIndex;
					roles[roleIndex++] = roleInfo.Clone( );
				}
				if( behaviors[i] is IGridBehaviorContainer )
				{
					roleIndex = FillBehaviorsRoleInfoArray( roles, roleIndex, ( (IGridBehaviorContainer)behaviors[i] ).Behaviors );
				}
			}
			return roleIndex;
		}

		#endregion // Overrides

		#region Handling Events

		public override void RegisterScriptDescriptors( )
		{
			// A grid in error with an error template registers no descriptors, not even for its
			// behaviors.
			if( this.Grid.IsError && this.Grid.HasErrorTemplate )
			{
				return;
			}

			// Delegate any calls to behaviors so that they may register script descriptors
			Grid.BehaviorEvents.OnRegisterScriptDescriptors( );

			base.RegisterScriptDescriptors( );
		}

		public override void HandlePreRender( )
		{
			// The base pre-render runs first, and then each behavior gets its pre-render
			// notification.
			base.HandlePreRender( );

			Grid.BehaviorEvents.OnPreRender( );
		}

		protected internal override bool HandleLoadPostData( string postDataKey, NameValueCollection postCollection )
		{
			// When processing is not deferred, RequireDataBinding(false) is called here. When it
			// is deferred, HandleRaisePostDataChangedEvent makes the same call instead.
			if( !this.DeferLoadPostDataProcessing )
			{
				Grid.RequireDataBinding( false );
			}

			return base.HandleLoadPostData( postDataKey, postCollection );
		}

		protected override void LoadAdditionalClientState( object state )
		{
			base.LoadAdditionalClientState( state );

			// The state is an array of dictionaries. Each has ownerName, type, value and tag, and
			// behavior actions also carry an id. "grid" goes to the grid, and any other owner is
			// looked up by name among the behaviors.
			object[] actions = state as object[];
			foreach( object item in actions )
			{
				Dictionary<string, object> action = item as Dictionary<string, object>;
				string ownerName = action["ownerName"] as string;

				if( ownerName == "grid" )
				{
					// This is the grid owner.
					try
					{
						Grid.ProcessGridAction( action["type"] as string, action["value"], action["tag"] );
					}
					catch( Exception e )
					{
						// Outside a callback, the failure is recorded on the grid and the error
						// template is bound. The exception is only rethrown when there is no
						// template, and a callback always rethrows.
						if( !this.IsCallback )
						{
							this._grid.IsError = true;
							this._grid.ErrorMessage = e.Message;
							this._grid.ErrorStackTrace = e.StackTrace;
							if( e.InnerException != null )
							{
								// When there is an inner exception, its stack trace replaces the
								// outer one.
								this._grid.ErrorStackTrace = e.InnerException.StackTrace;
							}
							if( this._grid.HasErrorTemplate )
							{
								this._grid.ErrorTemplateContainer.DataBind();
							}
							else
							{
								throw;
							}
						}
						else
						{
							throw;
						}
					}
				}
				else
				{
					// Here, we need to get the correct behavior and pass the action to it.
					GridBehavior behavior = Grid.BehaviorsInternal.GetBehavior( ownerName);

                    try
                    {
					    (behavior as IGridBehavior).OnAction( action["type"] as string, action["id"],
						    action["value"], action["tag"] );
                    }
                    catch (Exception e)
                    {
                        if (!this.IsCallback)
                        {
                            this._grid.IsError = true;
                            this._grid.ErrorMessage = e.Message;
                            this._grid.ErrorStackTrace = e.StackTrace;
                            if (e.InnerException != null)
                            {
                                this._grid.ErrorStackTrace = e.InnerException.StackTrace;
                            }
                            if (this._grid.HasErrorTemplate)
                            {
                                this._grid.ErrorTemplateContainer.DataBind( );
                            }
                            else
                            {
                                throw;
                            }
                        }
                        else
                        {
                            throw;
                        }
                    }
				}
			}

            // These checks run once after all actions. Invalidating the data source takes
            // precedence, and otherwise each pending one-shot flag is cleared before the state it
            // requests is applied.
            if (Grid.NeedsDataSourceInvalidated)
            {
                Grid.InvalidateDataSource();
                Grid.RequireDataBinding(true);
            }
            else
            {
                if (Grid.NeedsRecordsClear)
                {
                    Grid.NeedsRecordsClear = false;
                    Grid.RequireRecordsClear = true;
                }

                if (Grid.DelaySourceFiltering)
                {
                    Grid.DelaySourceFiltering = false;
                    // Passing false to GetCrudDataView may return null, which is checked here.
                    DataSourceObjectView view = Grid.GetCrudDataView(false);
                    if (view != null && view.DataAdapter != null)
                    {
                        view.DataAdapter.DelayFiltering = false;
                    }
                }

                if (Grid.NeedsBinding)
                {
                    Grid.NeedsBinding = false;
                    Grid.RequireDataBinding(true);
                }
            }
		}

		/// <summary>
		/// Resets the custom data-bind suspension before the base raises change events, so data can
		/// be selected again during this request.
		/// </summary>
		protected internal override void HandleRaisePostDataChangedEvent()
		{
			// We can allow data to be fetched again
			// in edit mode the DataSourceView will be in a state where reselect returns no data
			// in this case we need to do a binding operation in load_complete
			this.Grid._suspendCustomDataBind = false;
			if( DeferLoadPostDataProcessing )
			{
				this.Grid.RequireDataBinding( false );
			}

			base.HandleRaisePostDataChangedEvent();

			// This is needed to raise the OnModifiedCell events for all editors.
			EditorProviderCollection editorProviders = IsCallback ? Grid.EditorProviders : null;
			int i = ( editorProviders == null ? 0 : editorProviders.Count );
			// The loop counts down, so with 3 providers it visits 2, 1 and 0.
			while( i-- > 0 )
			{
				WebControl editorObj = editorProviders[i].GetEditor( );
				RunBot editorBot = ( editorObj is IControlMain ? ( (IControlMain)editorObj ).RunBot : null );

				// An editor whose bot has not loaded its client data yet is fed the request form
				// under its ClientID, and then raises its own change event.
				if( ( editorBot != null ) && !editorBot._loadClientDataCalled )
				{
					editorBot.HandleLoadPostData( editorObj.ClientID, Grid.Page.Request.Form );
					editorBot.HandleRaisePostDataChangedEvent( );
				}
			}
		}

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            // Behavior server events are raised after the base change events.
            RaiseBehaviorServerEvents(Grid.BehaviorsInternal);
        }

        /// <summary>
        /// Raises server events on every behavior, enabled or not, and recurses into container
        /// behaviors depth-first.
        /// </summary>
        private void RaiseBehaviorServerEvents(GridBehaviorCollection behaviors)
        {
            if (behaviors == null)
            {
                return;
            }
            for (int i = 0; i < behaviors.Count; i++)
            {
                behaviors[i].RaiseServerEvents();
                if (behaviors[i] is IGridBehaviorContainer)
                {
                    RaiseBehaviorServerEvents(((IGridBehaviorContainer)behaviors[i]) .Behaviors);
                }
            }
        }

		protected internal bool DeferDataLoading
		{
			get
			{
				return DeferLoadPostDataProcessing;
			}
		}
        protected override bool DeferLoadPostDataProcessing
        {
            get
            {
                // Processing is deferred when the grid asks for it, or while view state has not
                // been loaded yet.
                return Grid.DeferLoadPostDataProcessing || !LoadViewStateCalled;
            }
        }

		protected override bool SupportsAjaxIndicator
		{
			get
			{
				return true;
			}
		}

		#endregion
	}

	/// <summary>
	/// Single-slot positional object used as a count marker in the client object list.
	/// SaveClientObjects writes it, and LoadClientObjects reads it back through IClientState.
	/// </summary>
	internal class BehaviorCount : ObjectBase
	{
		public BehaviorCount( int count )
		{
			this.Count = count;
		}
		public int Count
		{
			// Slot 0 holds the count, and an unset slot reads as 0.
			get { return this.GetValue( 0, 0 ); }
			set { this.SetValue( 0, value ); }
		}

		protected override int PropCount
		{
			get
			{
				return 1;
			}
		}
	}
}
