using System.Collections.Generic;

namespace DataFormat
{
	/// <summary>
	/// The project file that Save writes into the set's folder and Open reads back: the asset
	/// fields, the scenes with their parts and thumbnail slots, and the registered images.
	/// </summary>
	public class ProjectData
	{
		public const string FileName = "project.xml";

		public	string			project_name;
		public	int				asset_priority;
		public	string			asset_id;
		public	string			asset_name;
		public	string			asset_label;
		public	string			asset_version;
		public	string			asset_creator_name;
		public	string			asset_editor_name;
		public	string			asset_description;
		public	string			asset_tos;
		public	string			asset_key_code;
		public	bool[]			asset_protect_flag;
		public	List<sTemplate>	template_list;
		public	List<sImage>	image_list;
	}
}
