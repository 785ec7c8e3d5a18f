/*
 * Saves and restores each feature layer's renderer and label settings as per-user XML files under
 * the application folder. Renderers go to UserName\SymbolData\<name>.dat and labels to
 * UserName\LabelData\Lab_<name>.dat, where <name> is the last dot-separated part of the layer's
 * browse name, so layers sharing that part share one file. Saving creates the hidden user folders,
 * serialises the layer's current object through IPersistStream into an XMLStream and writes it as
 * a hidden file. Loading reads that file back into the object the layer already holds and assigns
 * it to the layer again; layers with no file are left as they are.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase; 
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.esriSystem;  //XMLStream

namespace IXVOTEC.MSRP.TDV
{
	public class RenderAndLabel
	{
		public RenderAndLabel()
		{
 		}

		/// <summary>
		/// Only IGeoFeatureLayer entries are touched, and other layers keep their drawing. For each
		/// one the renderer is loaded and assigned before the labels. The active view is refreshed
		/// once, after the loop.
		/// </summary>
		public void LoadAllRenderAndLabelFromFile( ESRI.ArcGIS.Carto.IMap  pMap,string UserName)
		{
			//将图层与对应文件中的符号相结合
			IFeatureRenderer                pFeaRenderer;
			IAnnotateLayerPropertiesCollection2 iAnnotateLayerPropertiesCollection2;
			IGeoFeatureLayer            pGeoFeaLayer;
			IActiveView                  pActiveView  = pMap as IActiveView;
			for(int i = 0; i < pMap.LayerCount;i++)
			{
				if(pMap.get_Layer(i) is IGeoFeatureLayer)
				{
					pGeoFeaLayer     = (IGeoFeatureLayer) pMap.get_Layer(i);
					pFeaRenderer     =  LoadRenderFromFile(pGeoFeaLayer,UserName);
					pGeoFeaLayer.Renderer = pFeaRenderer;
					iAnnotateLayerPropertiesCollection2 = LoadLabelFromFile(pGeoFeaLayer,UserName);
					pGeoFeaLayer.AnnotationProperties   = iAnnotateLayerPropertiesCollection2;
				}
			}
			pActiveView.Refresh();	
		}

		/// <summary>
		/// Loads the saved XML into the renderer object the layer currently returns, and returns
		/// that same object. The file must therefore come from a renderer of the same class.
		/// Returns the current renderer when no file exists or on any exception.
		/// </summary>
		public IFeatureRenderer LoadRenderFromFile(IGeoFeatureLayer pFeaLyr,string UserName)
		{
			try
			{
				IFeatureRenderer pFeaRender_Org,pFeaRender_Re;
				IPersistStream iPS;
				IXMLStream iXmlStream = new XMLStreamClass();
				
				pFeaRender_Org  = pFeaLyr.Renderer;
				
				string pLayerName = GetLayerShortEnName(pFeaLyr);
				// For user "u1" and browse name "db.owner.Roads", this gives BaseDirectory +
				// "u1\SymbolData\Roads.dat".
				string pPath = System.AppDomain.CurrentDomain.BaseDirectory + 
					UserName + "\\SymbolData\\"+ pLayerName+".dat";
				if (!File.Exists(pPath))
					return pFeaRender_Org;
				// LoadFromFile fills the stream before any layer object is touched, so a read
				// failure leaves the renderer as it was.
				iXmlStream.LoadFromFile(pPath);
				
				iPS  = (IPersistStream)pFeaRender_Org;
				iPS.Load(iXmlStream as IStream);
				pFeaRender_Re = (IFeatureRenderer)iPS;
				
				return pFeaRender_Re;
	
			}
			catch (Exception)
			{   
				return pFeaLyr.Renderer;
			}
		}
		
		/// <summary>
		/// Uses the same scheme as LoadRenderFromFile for the annotation collection. There is no
		/// try/catch here, so a failed read, cast or load reaches the caller, and
		/// LoadAllRenderAndLabelFromFile then stops at that layer.
		/// </summary>
		public IAnnotateLayerPropertiesCollection2 LoadLabelFromFile(IGeoFeatureLayer pFeaLyr,string UserName)
		{
			IAnnotateLayerPropertiesCollection2 iAnnoLayColl_Org,iAnnoLayColl_Re;
			IPersistStream iPS;
			IXMLStream iXmlStream = new XMLStreamClass();

			string pLayerName = GetLayerShortEnName(pFeaLyr);
			string pPath      = System.AppDomain.CurrentDomain.BaseDirectory + UserName + 
				"\\LabelData\\Lab_"+ pLayerName + ".dat";
			if (!File.Exists(pPath))
				return (IAnnotateLayerPropertiesCollection2)pFeaLyr.AnnotationProperties;
			iXmlStream.LoadFromFile(pPath);
			
			// The collection is loaded in place, so the returned object is the one the layer
			// already holds.
			iAnnoLayColl_Org   = (IAnnotateLayerPropertiesCollection2)pFeaLyr.AnnotationProperties;
			iPS              = (IPersistStream)iAnnoLayColl_Org;
			iPS.Load(iXmlStream as IStream);
			iAnnoLayColl_Re    = (IAnnotateLayerPropertiesCollection2)iPS;
			
			return iAnnoLayColl_Re;
		}
		
		/// <summary>
		/// Labels are written before renderers for each feature layer. An exception from either
		/// save ends the loop at that layer.
		/// </summary>
		public void SaveAllRenderAndLabelToFile(IMap pMap,string UserName)
		{
			IGeoFeatureLayer pGeoFeaLayer;

			for(int i=0;i<pMap.LayerCount;i++)
			{
				if(pMap.get_Layer(i) is IGeoFeatureLayer)
				{
					pGeoFeaLayer = (IGeoFeatureLayer)pMap.get_Layer(i);
					SaveLabelToFile(pGeoFeaLayer,UserName);
					SaveRenderToFile(pGeoFeaLayer,UserName);				
				}
			}
		}

		public void SaveLabelToFile(IGeoFeatureLayer  pFeaLyr,string pUserName)
		{
			CreateUserFolders(pUserName);
			
			IAnnotateLayerPropertiesCollection2 iAnnoLayColl;
			IPersistStream iPS;
			IXMLStream iXmlStream = new XMLStreamClass();

			iAnnoLayColl = (IAnnotateLayerPropertiesCollection2) pFeaLyr.AnnotationProperties;
			string pLayerName = GetLayerShortEnName(pFeaLyr);
			string pPath = System.AppDomain.CurrentDomain.BaseDirectory + 
				pUserName + "\\LabelData\\Lab_"+ pLayerName + ".dat";

			// Any earlier file for the same short name is removed, even one hidden by a previous
			// save. The new file is marked hidden again after writing.
			if(File.Exists(pPath)) 
				File.Delete(pPath);
			
			iPS = (IPersistStream)iAnnoLayColl;
			// Save writes the object's properties into the in-memory XMLStream, passing 0 as the
			// clear-dirty flag, and SaveToFile then writes that XML to disk.
			iPS.Save(iXmlStream as IStream,0);
			iXmlStream.SaveToFile(pPath);
			iXmlStream = null;

			File.SetAttributes(pPath,FileAttributes.Hidden);
		}

		public void SaveRenderToFile(IGeoFeatureLayer  pFeaLyr,string UserName)
		{
			IFeatureRenderer pFeaRender;
			IPersistStream iPS;
			IXMLStream iXmlStream = new XMLStreamClass();
			
			CreateUserFolders(UserName);

			pFeaRender = pFeaLyr.Renderer;
			
			string pLayerName = GetLayerShortEnName(pFeaLyr);

			string pPath      = System.AppDomain.CurrentDomain.BaseDirectory 
				+ UserName + "\\SymbolData\\"+ pLayerName+".dat";
			if(File.Exists(pPath))
				File.Delete(pPath);

			iPS  = (IPersistStream)pFeaRender;
			iPS.Save(iXmlStream as IStream,0);
			iXmlStream.SaveToFile(pPath);
			iXmlStream = null;
			
			File.SetAttributes(pPath,FileAttributes.Hidden);
		}
		
		public void SaveAllRenderlToFile(IMap pMap,string pUserName)
		{
			IGeoFeatureLayer pGeoFeaLayer;
			
			for(int i=0;i<pMap.LayerCount;i++)
			{
				if(pMap.get_Layer(i) is IGeoFeatureLayer)
				{
					pGeoFeaLayer = (IGeoFeatureLayer)pMap.get_Layer(i);
					SaveRenderToFile(pGeoFeaLayer,pUserName);				
				}
			}
		}
		
		public void SaveAllLabelToFile(IMap pMap,string pUserName)
		{
			IGeoFeatureLayer pGeoFeaLayer;
			
			for(int i=0;i<pMap.LayerCount;i++)
			{
				if(pMap.get_Layer(i) is IGeoFeatureLayer)
				{
					pGeoFeaLayer = (IGeoFeatureLayer)pMap.get_Layer(i);
					SaveLabelToFile(pGeoFeaLayer,pUserName);				
				}
			}
		}

		/// <summary>
		/// Creates each folder only when it is absent, but sets the Hidden attribute on both
		/// folders on every call.
		/// </summary>
		private void CreateUserFolders(string pUserName)
		{
			string pFeaPath;
			string pRootPath = System.AppDomain.CurrentDomain.BaseDirectory;
			pFeaPath         = pRootPath + pUserName + "\\SymbolData\\";
			string pLabPath  = pRootPath + pUserName + "\\LabelData\\";
			if(!Directory.Exists(pFeaPath))
				Directory.CreateDirectory(pFeaPath);
			if(!Directory.Exists(pLabPath))
				Directory.CreateDirectory(pLabPath);
			
			File.SetAttributes(pLabPath,FileAttributes.Hidden);
			File.SetAttributes(pFeaPath,FileAttributes.Hidden);
		}		

		/// <summary>
		/// Trims the browse name and returns the piece after the last run of dots. "db.owner.Roads"
		/// gives "Roads", and a name without dots is returned whole. "Roads." gives an empty
		/// string, because Regex.Split leaves an empty last piece.
		/// </summary>
		private string GetLayerShortEnName(IFeatureLayer  pFeaLayer)
		{
			IDataset pDataset = (IDataset)pFeaLayer;
			string pLayerName = pDataset.BrowseName;
			pLayerName        = pLayerName.Trim();
			string[] pNameAry = Regex.Split(pLayerName,"[.]+");     //字符串以"."分割
			int pLen          = pNameAry.Length;
			return pNameAry[pLen - 1];
		}
		
		/// <summary>
		/// Returns true at the first field whose upper-cased name is not OBJECTID, SHAPE,
		/// SHAPE_LENGTH or SHAPE_AREA. The loop breaks there, so the counter only reaches 0 or 1.
		/// </summary>
		private bool IsHaveOtherField(IGeoFeatureLayer  pFeaLyr)
		{   
			string pFieldName;
			int pCounter = 0;
			for(int i=0;i<pFeaLyr.FeatureClass.Fields.FieldCount;i++)
			{
				pFieldName = pFeaLyr.FeatureClass.Fields.get_Field(i).Name.ToUpper();
				if(pFieldName != "OBJECTID" && pFieldName != "SHAPE" && 
					pFieldName !="SHAPE_LENGTH" && pFieldName !="SHAPE_AREA" )
				{
					pCounter = pCounter + 1;
					break;
				}
			}
			if(pCounter > 0)
			{
				return true;
			}
			else
				return false;
		}
	}
}
