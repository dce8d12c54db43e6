/*
 * Singleton MonoBehaviour that logs which objects of eight asset and object types are loaded, and
 * which names are new since the previous check. Instance finds an existing helper or creates one
 * on a new GameObject. Awake adopts a helper found in the scene and keeps the object across scene
 * loads. Check builds a fresh snapShot through SearchType and diffs it by name against previous.
 * It then logs a line per type and keeps the snapshot as the next baseline.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class MemoryTrackHelper : MonoBehaviour
    {
        /// <summary>
        /// Result of the previous Check. It is empty until the first call, so that call reports
        /// every name as new.
        /// </summary>
        public Dictionary<Type, List<string> > previous = new Dictionary< Type, List<string> >();
        public Dictionary< Type, List<string> > snapShot = new Dictionary< Type, List<string> >();

        private static MemoryTrackHelper instance = null;

        public static MemoryTrackHelper Instance
        {
            get
            {
                if( instance == null )
                {
                    // Finding an existing component first keeps a helper placed in the scene from
                    // being duplicated by a new GameObject.
                    instance = FindObjectOfType( typeof( MemoryTrackHelper ) ) as MemoryTrackHelper;

                    if( instance == null )
                    {
                        instance = new GameObject( "MemoryTrackHelper" ).AddComponent<MemoryTrackHelper>();
                    }
                }
                return instance;
            }
        }

        protected void Awake()
        {
            if( instance == null )
            {
                // FindObjectOfType may return this component or another one in the scene; either
                // becomes the instance. This component is made persistent in both cases.
                instance = FindObjectOfType( typeof( MemoryTrackHelper ) ) as MemoryTrackHelper;

                if( instance == null )
                {
                    instance = this;
                }
            }

            DontDestroyOnLoad( this );
        }  

        /// <summary>
        /// Takes a new snapshot of the loaded assets of the memory-heavy types and of the objects, and logs, per type, how
        /// many are loaded and which appeared since the last check (all of them the first time).
        /// </summary>
        public void Check()
        {
            // A new dictionary, rather than clearing the old one, keeps previous pointing at the
            // last snapshot until the diff below is done.
            snapShot = new Dictionary< Type, List<string> >();
            foreach( Type type in new[] { typeof( Texture ), typeof( Sprite ), typeof( Material ), typeof( Mesh ), typeof( AudioClip ), typeof( AnimationClip ), typeof( TextAsset ), typeof( GameObject ) } )
            {
                SearchType( type );
            }

            Dictionary<Type, List<string> > diff = Diff( snapShot, previous );
            // The count includes only types with at least one loaded object, since SearchType
            // skips empty types.
            string text = "Memory check: " + snapShot.Count + " types loaded";
            foreach( KeyValuePair< Type, List<string> > pair in snapShot )
            {
                List<string> added;
                // Types absent from the diff have no new names and print "nothing new".
                text += "\n" + pair.Key.Name + ": " + pair.Value.Count + ( diff.TryGetValue( pair.Key, out added ) ? ", new: " + string.Join( ", ", added.ToArray() ) : ", nothing new" );
            }
            Debug.Log( text );
            previous = snapShot;
        }

        private void SearchType( Type type )
        {
            // FindObjectsOfTypeAll also returns inactive objects and loaded assets that are not in
            // the scene.
            UnityEngine.Object[] obs = Resources.FindObjectsOfTypeAll( type );

            //check for zero assets 
            if( obs.Length > 0 )
            {
                List<string> names = new List<string>();

                for( int i = 0; i < obs.Length;i++ )
                {
                    names.Add( obs[i].name );
                }
                // Names are kept as reported, so several objects sharing a name appear several
                // times.
                snapShot.Add( type, names );
            }
        }

        private Dictionary<Type, List<string> > Diff( Dictionary<Type, List<string> > current, Dictionary<Type, List<string> > previous )
        {
            Dictionary<Type, List<string> > diff = new Dictionary<Type, List<string> >();

            foreach( KeyValuePair< Type, List<string> > pair in current )
            {
                if( !previous.ContainsKey( pair.Key ) )
                {
                    diff.Add( pair.Key, pair.Value );
                }
                else
                {
                    // Except yields distinct names of current that are missing from previous.
                    // Example: previous {A, B} and current {A, A, C} give {C}. A second object
                    // with an already known name is not reported, and vanished names are not
                    // reported either.
                    var temp = pair.Value.Except( previous[pair.Key] ).ToList();

                    if( temp.Count > 0 )
                    {
                        diff.Add( pair.Key, temp );
                    }
                }

                
            }

            return diff;
        }
    }
}
