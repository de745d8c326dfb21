/*
* FileFormat.cs
* Contains the methods to open and write to the elvanex file format *.tex
*/


using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using com.seqexpress.util;
namespace com.seqexpress.util
{
	/// <summary>
	/// File Format class - provides serialisation functionality to write
	/// Objects to the .tex file format. A .tex file is a sequence of objects
	/// each preceded by a string name of the object. The Serialize method
	/// accepts a stream object (such as a FileStream opened for Write) together
	/// with an array of match String names and objects to be written to file. The
	/// order of storage of objects in the file is not important as each object has
	/// its name serialized immediately prior to the object.
	/// The DeSerialize method accepts a sream object (such as a FileStream opened
	/// for Read) together with an array of String names of objects that we wish to
	/// read from the file. The DeSerialize method will read String names one by
	/// one until there are no more. If the name matches one in the passed array, then
	/// the object successive to the String name in file will be read into the
	/// from the file into a non-null result Array.
	/// As objects may have changed package/class or added with new versions of the
	/// program, a binder class is used when reading - this deals with
	/// the conversion between different versions of the same class.
	/// This class is therefore backwards compatible as .tex files written by new
	/// versions of the program can be read into older versions of the program by
	/// ignoring the additional objects!
	/// </summary>
	public class FileFormat
	{
		public FileFormat()
		{
		}

		/// <summary>
		/// Serialize method accepts a stream object (such as a FileStream opened for
		/// Write) together with an array of match String names and objects to be
		/// written to file. 
		/// <code>
		/// object[] objects = new object {obj1, obj2, obj3}; 
		/// string[] objectNames = {"Name1", "Name2", "Name3"};
		/// stream fout = ...; //an initialised open stream
		/// FileFormat.Serialize(fout, objectNames, objects);
		/// </code>
		/// </summary>
		/// <param name="fout">an open output stream</param>
		/// <param name="objectNames">array of name strings</param>
		/// <param name="objects">array of objects that match the names</param>
		/// <returns></returns>
		public static bool Serialize(System.IO.Stream fout, string[] objectNames, object[] objects) {

			//construct a binary formatter - a class that writes binary objects to stream
			BinaryFormatter bf = new BinaryFormatter();
			bool ok = true;
	    
			//serialisation of each name and object:
			for (int i = 0; i < objectNames.Length; i++) {
				//serialize the name of the object - writes a string to the stream
				bf.Serialize(fout, objectNames[i]);
				try {
					//serialize object to the stream
					bf.Serialize(fout, objects[i]);
				} catch (Exception e) {
					Console.WriteLine("Unable to serialise " + objectNames[i]);
					Console.WriteLine(e.StackTrace);
					bf.Serialize(fout, "ERROR");
					ok = false;
				}
			}
	    
			return ok;
	
		}

		/// <summary>
		/// Deserialize method accepts a sream object (such as a FileStream opened
		/// for Read) together with an array of String names of objects that we wish to
		/// read from the file. 
		/// <code>
		/// //The method will read String names one by
		/// one until there are no more. If the name matches one in the passed array, then
		/// the object successive to the String name in file will be read into the
		/// from the file into a non-null result Array.
		/// string[] objectNames = new String {"Name1", "Name2", "Name3"}; 
		/// //These are names of objects that we wish to read from the stream.
		/// stream f = ...; //an initialised open stream
		/// FileFormat.Deserialize(f, objectNames);
		/// </code>
		/// </summary>
		/// <param name="f"></param>
		/// <param name="objectNames"></param>
		/// <returns></returns>
		public static object[] DeSerialize(System.IO.Stream f, string[] objectNames) {
	    
			//construct a binary formatter - a class that reads binary objects from the stream
			BinaryFormatter bf = new BinaryFormatter();
	    
			//The binder class assists when past versions of a class have been written
			bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
			bf.Binder = new GeneralAssemblyBinder();
	    
			//hashtable of <name/object> pairs
			Hashtable h = new Hashtable();
	    
			//check if we have detected a null (end of stream)
			bool reading = true;
	    
			//Add all passed string names into the hashtable as keys with null values
			for (int i = 0; i < objectNames.Length; i++) {
				h.Add(objectNames[i], null);
			} //for strings.length
	    
			String name = null;
			//until we reach a null
			object currentObject;
	    
			while (reading) {
				try { 
					//deserialize each name from the stream as a string
					name = (string)bf.Deserialize(f);
					//check the string
					if (name == null) {
						//we have reached the end of the stream
						reading = false;
						break;
					} //name == null
					//read the next object (associated with the name) from the stream
					currentObject = bf.Deserialize(f);
					//check if it is a dummy (placeholder), if so we
					//don't add it
					if (currentObject is DummyObject ||
						currentObject.ToString().Equals("ERROR")) {
					//dont add the object to the hash - the dummy is a placeholder
					} else if (h.ContainsKey(name)) {
						//check if the name is in our list, then record it
						h.Remove(name);
						h.Add(name, currentObject);
					} //if name OK
					name = null;
				} catch (Exception) {
					//if name == null then we reached the end of the file due to an EOF Exception - exit
					//if name != null the object could not be read - skip it and go on,
					//unless the end of the stream has been reached
					if (name == null || (f.CanSeek && f.Position >= f.Length)) {
						reading = false;
					} //end null name check
					name = null;
				}
			} //end while reading
	    
			//We have added any found names and objects - now we create an array of objects in the same order as the passed
			//name array in objectNames.
			object[] names = new object[objectNames.Length];
			for (int i = 0; i < objectNames.Length; i++) {
				if (h.ContainsKey(objectNames[i])) {
					names[i] = h[objectNames[i]];
				}//end name check
			}//for num strings
	    
			return names;
		}
		
		/// <summary>
		/// Loads an entire tex file in an array of string name / object pairs
		/// The return value is an array of 2 object arrays: [0] = elements are the
		/// name and [1] are their associated objects.
		///  <code>
		/// string[][] names = FileFormat.DeSerialize(inputstream);
		/// </code>	
		/// 
		///	this function loads data from a TEX File (Sub Files)
		///	Input: The InputStream, the Number of different Subobject in the File
		///	       is Calculated by this function
		///	Output: an Array of name[i] and objects[i] :: their name is given in
		///	        name[i] and the content in the Object (cast to)objects[i]
		///	       
		///	        EXAMPLE HOW TO READ PROJECT OBJECT
		///	        
		///	        object[][] dat = FileFormat.DeSerialize(fin);
		///	        for(int i = 0; i < dat.Length; i++)
		///	        {
		///	           if(dat[i][0].ToString().Equals("Project"))
		///		      {  ...code to read an save project variabels ... }
		///
		///	        }
		/// </summary>
		/// <param name="f">an open stream</param>
		/// <returns>name/object pair array</returns>
		public static object[][] DeSerialize (System.IO.Stream f) {
			
			//construct a binary formatter - a class that reads binary objects from the stream
			BinaryFormatter bf = new BinaryFormatter();
			
			//The binder class assists when past versions of a class have been written
			bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
			bf.Binder = new GeneralAssemblyBinder();
			
			//hashtable of <name/object> pairs
			System.Collections.Hashtable h = new System.Collections.Hashtable();
			
			//check if we have detected a null (end of stream)
			bool reading = true;
			
			// arraylist of file names
			ArrayList l = new ArrayList ();
			//til we reach a null
			
			String name = null;
			// object read from the stream - deserialised
			object currentObject;
			
			while (reading) {
				try { 

					//deserialize each name from the stream as a string
					name = (string)bf.Deserialize(f);
					//check the string
					if (name == null) {
						//we have reached the end of the stream
						reading = false; 
						break;
					} //name == null
					
					//read the next object (associated with the name) from the stream
					currentObject = bf.Deserialize(f);
					

					// register that the object list contains a dummy at this index
					if (currentObject == null ||
						currentObject is DummyObject ||
						currentObject.ToString().Equals("ERROR")) {
						h.Add(name, null);
					} else {
						//store the object
						h.Add(name, currentObject);
					}
					//store the name to the arraylist
					l.Add (name);
					name = null;
				} catch (Exception) {
					//if name == null then we reached the end of the file due to an exception - exit
					if (name == null || (f.CanSeek && f.Position >= f.Length)) {
						reading = false;
					} //end null name check
					name = null;
				}
				
			} //end while reading
			
			//We have added any found names and objects - now we create an array of objects 
			//in the same order as the file stream
			object[][] tmp = new object[h.Keys.Count][];
			int idx = 0;
			foreach (String varName in l) {
				tmp [idx] = new object [2];
				tmp[idx][0] = varName;
				tmp[idx][1] = h[varName];
				idx++;
			}
			
			return tmp;
		} // end public static object[][] DeSerialize ( System.IO.Stream )

	}// end class FileFormat

} //end namespace seqexpress.util
