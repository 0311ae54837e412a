/*
 * Keeps the application's settings as string pairs in one in-memory Entity and exposes each
 * setting as a typed static property that parses the stored text on every read, falling back to a
 * default when the key is missing or unparsable. Each SetX method writes the text form only when
 * it differs from what is stored, then raises the Changed flag, which InitConfig and Update clear.
 * Entity supplies the storage: a dictionary that it writes to and reads from a .json or .xml file,
 * choosing the format from the file extension. For XML the pairs pass through a list, because
 * XmlSerializer cannot handle dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Solrofen.Utils.languages;
using System.IO;

namespace Solrofen.Utils
{
    public class Config
    {
        /// <summary>
        /// Built from the user profile folder and ending in a backslash, so file names can be
        /// appended directly; Path below is this folder plus "_gconfig.json".
        /// </summary>
        public static readonly string Local = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\AppData\\Local\\solrofen\\";
        private static readonly string Path = Local + "_gconfig.json";
        /// <summary>
        /// Dirty flag: setters raise it only when a stored value actually changes, and InitConfig
        /// and Update clear it.
        /// </summary>
        private static bool Changed = false;
        /// <summary>
        /// The single shared store behind every property; getters read it on each access, so no
        /// parsed value is cached.
        /// </summary>
        private static Entity _config = new Entity();

        /// <summary>
        /// Creates the settings folder when it is missing; a failure to create it is swallowed, so
        /// callers get no signal of it. Then loads the settings file, or starts empty without one.
        /// </summary>
        public static void InitConfig()
        {
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
            {
                try { Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path)); } catch { }
            }

            _config = Entity.Read(Path, typeof(Entity), true);
            Changed = false;
        }

        public static void Clean()
        {
        }

        public static void Update()
        {
            Changed = false;
        }


        public const int DEFAULT_PORT = 8083;
        private const string PORT = "PORT";
        public static int Port
        {
            get
            {
                return LoadPort();
            }
        }

        public static void SetPort(int port)
        {
            // Compares text forms after trimming the stored value, so a stored "8083 " counts as
            // equal to 8083 and leaves Changed untouched.
            if (_config.Get(PORT).Trim() == port.ToString())
                return;

            _config.Set(PORT, port.ToString());
            Changed = true;
        }

        private static int LoadPort()
        {
            // A missing key yields "" from Entity.Get, which int.Parse rejects, so the catch
            // returns DEFAULT_PORT; for example a stored " 9000 " gives 9000, while "abc" gives
            // 8083.
            try { return int.Parse(_config.Get(PORT).Trim()); } catch { }
            return DEFAULT_PORT;
        }


        public const bool DEFAULT_FULLLOGS = false;
        private const string FULLLOGS = "FULLLOGS";
        public static bool FullLogs
        {
            get
            {
                return LoadFullLogs();
            }
        }

        public static void SetFullLogs(bool fulllogs)
        {
            // bool.ToString yields "True" or "False" and this comparison is case-sensitive, so a
            // stored "TRUE" (the form of Entity.TRUE) is rewritten as "True" and raises Changed
            // even though the value is the same.
            if (_config.Get(FULLLOGS).Trim() == fulllogs.ToString())
                return;

            _config.Set(FULLLOGS, fulllogs.ToString());
            Changed = true;
        }

        private static bool LoadFullLogs()
        {
            // bool.Parse ignores case and the text is trimmed first, so "true", "TRUE" and " False
            // " all parse; anything else, including a missing key, reads as false.
            try { return bool.Parse(_config.Get(FULLLOGS).Trim()); } catch { }
            return false;
        }

        public const bool DEFAULT_SECURITY = false;
        private const string SECURITY = "SECURITY";
        public static bool Security
        {
            get
            {
                return LoadSecurity();
            }
        }

        private static bool LoadSecurity()
        {
            // Same parsing rule as FullLogs: missing or unparsable text reads as false.
            try { return bool.Parse(_config.Get(SECURITY).Trim()); } catch { }
            return false;
        }

        public static void SetSecurity(bool onoff)
        {
            if (_config.Get(SECURITY).Trim() == onoff.ToString())
                return;

            _config.Set(SECURITY, onoff.ToString());
            Changed = true;
        }





        public const bool DEFAULT_ISHTTPS = false;
        private const string ISHTTPS = "ISHTTPS";
        public static bool IsHTTPS
        {
            get
            {
                return LoadIsHTTPS();
            }
        }

        /// <summary>
        /// Picks the URL scheme prefix from the stored ISHTTPS flag at each read, so a SetIsHTTPS
        /// call takes effect on the next access.
        /// </summary>
        public static string Protocol
        {
            get
            {
                if (LoadIsHTTPS())
                {
                    return "https://";
                }
                else
                {
                    return "http://";
                }
            }
        }


        private static bool LoadIsHTTPS()
        {
            try { return bool.Parse(_config.Get(ISHTTPS).Trim()); } catch { }
            return false;
        }

        public static void SetIsHTTPS(bool onoff)
        {
            if (_config.Get(ISHTTPS).Trim() == onoff.ToString())
                return;

            _config.Set(ISHTTPS, onoff.ToString());
            Changed = true;
        }

        public static void SetApp(string app, string path)
        {
        }


        public const string DEFAULT_SECURITYKEY = "";
        private const string SECURITYKEY = "SECURITYKEY";
        public static string SecurityKey
        {
            get
            {
                return LoadSecurityKey();
            }
        }

        /// <summary>
        /// Entity.Get returns "" for a missing key, so the result is never null, and surrounding
        /// whitespace is trimmed on every read.
        /// </summary>
        private static string LoadSecurityKey()
        {
            try { return _config.Get(SECURITYKEY).Trim(); } catch { }
            return "";
        }

        public static void SetSecurityKey(string key)
        {
            // Both sides are trimmed for the comparison, but the key is stored exactly as passed,
            // so whitespace survives in the store while SecurityKey always returns it trimmed; a
            // null key throws at key.Trim().
            if (_config.Get(SECURITYKEY).Trim() == key.Trim())
                return;

            _config.Set(SECURITYKEY, key);
            Changed = true;
        }


        public const int DEFAULT_MOUSE_MOVESPEED = 0; //!<= item num in OPTIONS_MOUSE_MOVESPEED - 1
        /// <summary>
        /// Each option is a bracketed entry ended by a semicolon, holding nm, val and dsc fields
        /// separated by commas.
        /// </summary>
        public const string OPTIONS_MOUSE_MOVESPEED = "[nm:Op1,val:0,dsc:-];[nm:Op3,val:4,dsc:+];";
        private const string MOUSE_MOVESPEED = "MOUSE_MOVESPEED";
        public static int MouseMoveSpeed
        {
            get
            {
                return LoadMouseMoveSpeed();
            }
        }
        private static int LoadMouseMoveSpeed()
        {
            return DEFAULT_MOUSE_MOVESPEED;
        }
        public static void SetMouseMoveSpeed(int key)
        {
        }


        public const int DEFAULT_MOUSE_SCROLLSPEED = 0; //!<= item num in OPTIONS_MOUSE_SCROLLSPEED - 1
        public const string OPTIONS_MOUSE_SCROLLSPEED = "[nm:Op1,val:0,dsc:-];[nm:Op2,val:60,dsc:+];";
        private const string MOUSE_SCROLLSPEED = "MOUSE_SCROLLSPEED";
        public static int MouseScrollSpeed
        {
            get
            {
                return LoadMouseScrollSpeed();
            }
        }
        private static int LoadMouseScrollSpeed()
        {
            return DEFAULT_MOUSE_SCROLLSPEED;
        }
        public static void SetMouseScrollSpeed(int value)
        {
        }


        public const int DEFAULT_SOUND_ONOFF = 2; // 1 is ON, 2 is OFF
        /// <summary>
        /// The val fields are the integers SoundOnOff can take; the default 2 is the second entry.
        /// </summary>
        public const string OPTIONS_SOUND_ONOFF = "[nm:Op1,val:1,dsc:ON];[nm:Op2,val:2,dsc:OFF];";
        private const string SOUND_ONOFF = "SOUND_ONOFF";
        public static int SoundOnOff
        {
            get
            {
                return LoadSoundOnOff();
            }
        }

        private static int LoadSoundOnOff()
        {
            return DEFAULT_SOUND_ONOFF;
        }
        public static void SetSoundOnOff(int value)
        {
        }


        public const int DEFAULT_HAND_LEFT = 2; // 1 is Left, 2 is Right
        public const string OPTIONS_HAND_LEFT = "[nm:Op1,val:1,dsc:Left];[nm:Op2,val:2,dsc:Right];";
        private const string HAND_LEFT = "HAND_LEFT";
        public static int HandLeft
        {
            get
            {
                return LoadHandLeft();
            }
        }

        private static int LoadHandLeft()
        {
            return DEFAULT_HAND_LEFT;
        }
        public static void SetHandLeft(int value)
        {
        }



        // ================ Language ==================
        public const int DEFAULT_LANGUAGE = (int)MultiLang.ENG;
        private const string LANGUAGE = "LANGUAGE";
        public static int Language
        {
            get
            {
                return LoadLanguage();
            }
        }

        public static void SetLanguage(int lang)
        {
        }

        private static int LoadLanguage()
        {
            return DEFAULT_LANGUAGE;
        }
    }

    /// <summary>
    /// A string key-value store that can save and load itself. Because the class is a DataContract,
    /// JSON writes only DataMember members, here _entity under the name "Configs". XmlSerializer
    /// instead writes public fields, so _entity is excluded with XmlIgnore and ElementList carries
    /// the pairs.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public class Entity
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Configs")]
        [XmlIgnore]
        public Dictionary<string, string> _entity;

        /// <summary>
        /// Non-null only during an XML transfer: WriteAsXML fills it just before serializing and
        /// nulls it afterward, and LoadAsXML empties it into _entity and nulls it.
        /// </summary>
        [XmlArray()]
        [XmlArrayItem(ElementName = "Element")]
        public List<KeyAndValue<string, string>> ElementList;

        [XmlIgnore()]
        public const string TRUE = "TRUE";
        [XmlIgnore()]
        public const string FALSE = "FALSE";
        [XmlIgnore()]
        private const string CREATE_ON = "CREATE_ON";
        [XmlIgnore()]
        private const string MODIFY_ON = "MODIFY_ON";

        /// <summary>
        /// Protected, so neither serializer writes _type or _path; Read fills both after loading.
        /// </summary>
        [XmlIgnore()]
        protected EntitySaveType _type;

        [XmlIgnore()]
        protected string _path = "";

        /// <summary>
        /// XmlSerializer runs this constructor, so entities loaded from XML start with an empty
        /// dictionary. The JSON serializer runs no constructors or field initializers, so there
        /// _entity holds whatever "Configs" contained, and is null when that member is absent.
        /// </summary>
        public Entity()
        {
            _entity = new Dictionary<string, string>();
        }

        /// <summary>
        /// Requires ElementList to be non-null; WriteAsXML creates it immediately before this call.
        /// </summary>
        private void ConvertToList()
        {
            foreach (KeyValuePair<string, string> kvp in _entity)
            {
                ElementList.Add(new KeyAndValue<string, string>(kvp));
            }
        }

        private void ConvertToDictionary()
        {
            foreach (KeyAndValue<string, string> kav in ElementList)
            {
                // Dictionary.Add throws on a repeated key, so a file that lists the same Key twice
                // fails to load.
                _entity.Add(kav.Key, kav.Value);
            }

            ElementList.Clear();
            ElementList = null;
        }

        [Serializable]
        public struct KeyAndValue<TypeKey, TypeValue>
        {
            public string Key;
            public string Value;
            public KeyAndValue(KeyValuePair<string, string> pair)
            {
                Key = pair.Key;
                Value = pair.Value;
            }
        }

        public bool Has(string key)
        {
            return _entity.ContainsKey(key);
        }

        /// <summary>
        /// Returns "" rather than throwing for a missing key, which lets Config call Trim on the
        /// result without a check.
        /// </summary>
        public string Get(string key)
        {
            if (Has(key))
            {
                return _entity[key];
            }
            else
            {
                return "";
            }
        }

        private void Add(string key, string value)
        {
            if (!Has(key))
            {
                _entity.Add(key, value);
            }
        }

        /// <summary>
        /// Insert-or-replace: an existing key is overwritten and a new key is added.
        /// </summary>
        public void Set(string key, string value)
        {
            if (Has(key))
            {
                Update(key, value);
            }
            else
            {
                Add(key, value);
            }
        }

        private void Update(string key, string value)
        {
            if (Has(key))
            {
                _entity[key] = value;
            }
        }

        public void Delete(string key)
        {
            if (Has(key))
            {
                _entity.Remove(key);
            }
        }

        protected bool WriteAsXML()
        {
            StreamWriter w = null;
            try
            {
                // The list is built fresh for each write and discarded afterward on both the
                // success and failure paths, so the dictionary remains the only live copy.
                ElementList = new List<KeyAndValue<string, string>>();
                ConvertToList();
                // Uses the runtime type, so fields declared by derived classes are written too.
                var s = new XmlSerializer(this.GetType());
                // Overwrites any existing file (append is false) and writes it as UTF-8.
                w = new StreamWriter(_path, false, Encoding.UTF8);
                s.Serialize(w, this);
                w.Close();
                w.Dispose();
                w = null;

                ElementList.Clear();
                ElementList = null;

                return true;
            }
            catch
            {
                ElementList.Clear();
                ElementList = null;
                if (w != null)
                {
                    w.Close();
                    w.Dispose();
                    w = null;
                }

                return false;
            }
        }

        /// <summary>
        /// Copies settings from e into this instance, skipping keys that IsPrivateField protects,
        /// and always copies non-empty source values over. An empty source value clears a non-empty
        /// local value to "", or adds the key as "" when setIfEmpty is true. For example, if e
        /// holds A="" and this holds A="x", A becomes ""; if this lacks A, A stays absent unless
        /// setIfEmpty is true. Keys present only here are left alone.
        /// </summary>
        public void Duplicate(Entity e, bool setIfEmpty = false)
        {
            if (e == null || e._entity == null)
                return;

            foreach (var s in e._entity.Keys)
            {
                if (IsPrivateField(s))
                    continue;

                if (string.IsNullOrEmpty(e.Get(s)))
                {
                    if ((Has(s) && !string.IsNullOrEmpty(this.Get(s))) | setIfEmpty)
                        this.Set(s, "");
                    continue;
                }

                Set(s, e.Get(s));
            }
        }

        public bool Save(string path)
        {
            _path = path;

            // The path is uppercased and compared with a dot plus the enum name, so "a.json" and
            // "A.JSON" both select JSON; any other extension returns false before anything is
            // stamped or written.
            if (path.ToUpper().EndsWith("." + EntitySaveType.XML))
            {
                _type = EntitySaveType.XML;
            }
            else
            if (path.ToUpper().EndsWith("." + EntitySaveType.JSON))
            {
                _type = EntitySaveType.JSON;
            }
            else
            {
                return false;
            }

            // Stamps MODIFY_ON when the file already exists and CREATE_ON otherwise, in local
            // time; the stamp stays in the dictionary even if the write then fails.
            if (File.Exists(_path))
            {
                Set(MODIFY_ON, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                Set(CREATE_ON, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // Save
            if (_type == EntitySaveType.JSON)
            {
                return WriteAsJSON();
            }
            else
            {
                return WriteAsXML();
            }
        }

        private bool WriteAsJSON()
        {
            string s = ToJSONString();
            return SimpleFile.Write(_path, s);
        }
        /// <summary>
        /// UseSimpleDictionaryFormat writes the dictionary as a plain JSON object, e.g.
        /// {"Configs":{"PORT":"8083"}}, instead of an array of Key/Value objects.
        /// </summary>
        public string ToJSONString()
        {
            var settings = new System.Runtime.Serialization
                .Json.DataContractJsonSerializerSettings()
            {
                UseSimpleDictionaryFormat = true,
            };
            using (var ms = new MemoryStream())
            {
                new System.Runtime.Serialization.Json
                    .DataContractJsonSerializer(this.GetType(), settings)
                .WriteObject(ms, this);

                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// type must be Entity or a subclass with a public parameterless constructor, because it is
        /// passed both to Activator.CreateInstance and to the serializers. A missing file returns a
        /// new empty instance or null, depending on createIfNotfound, and an extension other than
        /// .xml or .json returns null. Parse errors from either loader propagate to the caller.
        /// </summary>
        public static Entity Read(string path, Type type, bool createIfNotfound = false)
        {
            if (!File.Exists(path))
            {
                if (createIfNotfound)
                {
                    return (Entity)Activator.CreateInstance(type);
                }
                else
                {
                    return null;
                }
            }

            EntitySaveType tp;
            if (path.ToUpper().EndsWith("." + EntitySaveType.XML))
            {
                tp = EntitySaveType.XML;
            }
            else
            if (path.ToUpper().EndsWith("." + EntitySaveType.JSON))
            {
                tp = EntitySaveType.JSON;
            }
            else
            {
                return null;
            }

            Entity e = null;
            if (EntitySaveType.XML == tp)
            {
                e = LoadAsXML(path, type);
            }
            else
            {
                e = LoadAsJSON(path, type);
            }

            if (e != null)
            {
                // Records the file and format the entity was loaded from.
                e._path = path;
                e._type = tp;
            }

            return e;
        }

        protected static Entity LoadAsXML(string path, Type type)
        {
            Entity xd = null;
            StreamReader r = null;
            try
            {
                var s = new XmlSerializer(type);
                r = new StreamReader(path, Encoding.UTF8);
                xd = (Entity)s.Deserialize(r);
                r.Close();
                r.Dispose();
                r = null;

                // Moves the deserialized pairs from ElementList into the dictionary.
                xd.ConvertToDictionary();
            }
            catch (Exception e)
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                    r = null;
                }
                // Closes the reader and then rethrows, so Read does not absorb XML errors.
                throw e;
            }

            return xd;
        }

        protected static Entity LoadAsJSON(string path, Type type)
        {
            Entity xd = null;

            string s = "";
            // SimpleFile fills s through the ref parameter; the text is then encoded back to UTF-8
            // bytes for the serializer.
            SimpleFile.ReadAllText(path, ref s);
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(s)))
            {
                var settings = new System.Runtime.Serialization
                    .Json.DataContractJsonSerializerSettings()
                {
                    UseSimpleDictionaryFormat = true,
                };
                xd = (Entity)new System.Runtime.Serialization
                    .Json.DataContractJsonSerializer(type, settings)
                    .ReadObject(ms);
            }

            return xd;
        }



        /// <summary>
        /// Keys reported here are skipped by Duplicate and kept by Clean unless cleanall is set;
        /// subclasses can extend the list by overriding this.
        /// </summary>
        public virtual bool IsPrivateField(string key)
        {
            return key == CREATE_ON || key == MODIFY_ON;
        }

        public void Clean(bool cleanall = false)
        {
            // The keys are copied to an array first, because removing from a Dictionary while
            // enumerating its Keys throws.
            string[] allkeys = new string[_entity.Count];
            _entity.Keys.CopyTo(allkeys, 0);
            for (var i = 0; i < allkeys.Length; i ++)
            {
                // The non-short-circuit | means that with cleanall true every key is removed,
                // including CREATE_ON and MODIFY_ON.
                if (!IsPrivateField(allkeys[i]) | cleanall)
                {
                    _entity.Remove(allkeys[i]);
                }
            }
        }
    }
}
