/*
 * Plain data holders for parts, templates and images, plus two orderings. An sTemplate owns an
 * sParts list and 16 thumbnail sPartsInfo entries. Each sParts holds 32 slots of icon colors and
 * image ids, from which GetColorNum derives how many colors are in use. sImage sorts by path, and
 * ComparesImageInfo sorts sImageInfo by draw priority.
 */
using System;
using System.Collections.Generic;


using Microsoft.Win32;

public class sColor
{
	public			int	R;
	public			int	G;
	public			int	B;

	public sColor(int r,int g,int b)
	{
		this.R = r;
		this.G = g;
		this.B = b;
	}
	public sColor()
	{
		this.R = 0;
		this.G = 0;
		this.B = 0;
	}
}
public class sPartsInfo
{
	public	uint	id;			//module_modelId
	public	int		region_id;
	public	int		part_number;	//module_partsNumber
	public	int		color_number;
	public sPartsInfo()
	{
		this.id=		0;
		this.region_id=	0;
		this.part_number=0;
		this.color_number=0;
	}
}
public class sParts
{
	public			bool	enabled;
	public			uint	id;
	public			string	parts_name;					//module_name
	public			uint	region_id;
	public			int		part_number;
	public			int		layer_num;
	public			int		scope;						//module_enableRange
	public			int		move_type;					//enableMove
	public			int		rotation_type;				//enableRotation
	public			int		scaling_type;				//enableScaling
	public			int		default_color_num;			//defaultColorIndex
	public			int		draw_priority1;				//cultivationImageDrawOrder1
	public			int		draw_priority2;				//cultivationImageDrawOrder2
	public			int[]	color_icon_type;
	public			sColor[]	color_icon_color1;
	public			sColor[]	color_icon_color2;
	public			uint[]	image1_id;
	public			uint[]	image2_id;

	/// <summary>
	/// Returns one more than the highest slot index with a nonzero image id, so empty slots in
	/// between still count, and no ids at all yields 1. Example: ids only in slots 0 and 5 give 6.
	/// All 32 entries are read, which matches the size the constructor gives the arrays.
	/// </summary>
	public int GetColorNum()
	{
	// compute the number of colors
		int	index,color_num;
		uint[]	id_array;

		//initialize
		color_num=1;
		// Only a layer count of exactly 2 also checks image2_id, and a slot counts if either layer
		// has an id there.
		if(this.layer_num==2){
		//get image id array
			id_array=this.image1_id;
			for(index=0;index<32;index++){
				if(id_array[index]!=0||this.image2_id[index]!=0){
				//update number of pattern
					color_num=index+1;
				}
			}//for(index=0;index<32;index++){
		//end get image id array
		}else{
		//一層の場合
		//get image id array
			id_array=this.image1_id;
			for(index=0;index<32;index++){
				if(id_array[index]!=0){
				//update number of pattern
					color_num=index+1;
				}
			}//for(index=0;index<32;index++){
		//end get image id array
		}

	// Terminate
		return	color_num;
	}

	public sParts()
	{
		int	index;

		this.id=0;
		this.parts_name="";
		this.region_id=0;
		this.part_number=0;
		this.layer_num=1;
		this.scope=0;
		this.move_type=0;
		this.rotation_type=0;
		this.scaling_type=0;
		this.enabled=false;
		this.default_color_num=0;
		this.draw_priority1=0;
		this.draw_priority2=0;
		this.color_icon_type=new int[32];
		this.color_icon_color1=new sColor[32];
		// Each of the 32 slots gets its own sColor instance, white for the first icon color and
		// black for the second, so changing one slot never alters another.
		for(index=0;index<32;index++){
			sColor	col=new sColor(255,255,255);
			this.color_icon_color1[index]=col;
		}
		this.color_icon_color2=new sColor[32];
		for(index=0;index<32;index++){
			sColor	col=new sColor(0,0,0);
			this.color_icon_color2[index]=col;
		}
		this.image1_id=new uint[32];
		this.image2_id=new uint[32];
	}
}
public class sTemplate
{
	public	bool			enabled;
	public	uint			id;
	public	string			template_name;	//mTemplate_name
	public	string[]		template_tag;	//mTemplateTagArray 必ず10個
	public	sPartsInfo[]	thumbnail_parts;// 最大16個、パーツ数は新しい方が配列が大きくなる可能性がある。旧版では16固定
	public	List<sParts>	parts_list;

	public sTemplate()
	{
		this.id=0;
		this.template_name="";
		// Tags start as exactly ten empty strings and all 16 thumbnail entries are non-null, so
		// they can be indexed right after construction.
		this.template_tag=new string[]{"","","","","","","","","",""};
		this.thumbnail_parts=new sPartsInfo[16];
		for(int index=0;index<16;index++){
			this.thumbnail_parts[index]=new sPartsInfo();
		}
		this.parts_list=new List<sParts>();
	}
}

public class sImage
:IComparable<sImage>
{
	public	uint	id;
	public	string	path;
	public	int		image_type;
	public	int		x;
	public	int		y;
	public	int		width;
	public	int		height;

	public sImage()
	{
		this.id=0;
		this.path="";
		this.image_type=0;
		this.x=0;
		this.y=0;
		this.width=0;
		this.height=0;
	}
	public int CompareTo(sImage img)
	{
		return this.path.CompareTo(img.path);
	}
}

class sImageInfo
{
	public	int		draw_priority;
	public	string	path;
	public	int		image_type;
	public	int		x;
	public	int		y;
	public	int		width;
	public	int		height;

}

class ComparesImageInfo
:System.Collections.IComparer
{
	public int Compare(object is1,object is2)
	{
	//sort draw_priority asc
		sImageInfo	info1,info2;
		int	priority1,priority2;
		if(is1==null){
			return	0;
		}
		if(is2==null){
			return	0;
		}
		info1=(sImageInfo)is1;
		info2=(sImageInfo)is2;
		priority1=info1.draw_priority;
		priority2=info2.draw_priority;
		if(priority1==priority2)
		{
			return 0;
		}
		// Ascending by draw_priority: -1 when the first is lower and 1 when it is higher, after
		// the earlier checks return 0 for a null argument or equal priorities. Example: priorities
		// 3 and 5 leave reverse at -1, so the first sorts ahead.
		int reverse=-1;
		if(priority1>=priority2){
			reverse=reverse*(-1);
		}

		return	reverse;

	}
}
