/*
 * Holds the editor's in-memory asset model: asset and project settings, a list of templates, and a
 * flat list of images. Each template owns a parts list, thumbnail-part slots and tags. Templates,
 * parts and images are addressed by their position in these lists, so an index read from a size
 * getter stays valid only until the next add, delete or sort. Getters return a default (0, "",
 * false, 1 for the layer count, or a new sColor) for any index they reject, and setters do nothing
 * when their bound checks fail. The ID generators draw from the shared m_rnd and scan the current
 * lists for collisions, and the region helpers translate between a 1-based index and fixed 32-bit
 * region IDs.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace Form_DataEditor
{
  public partial class DataEditor : Form
  {
    // Shift_JIS で表せない文字を含むかどうか
    public bool IsUnicode( string checkString )
    {
      // SJIS に変更後取得できた文字列
      string strSJis;

      // SJIS に変更
      Byte[] bytSJis = Encoding.GetEncoding( "Shift_JIS" ).GetBytes( checkString );
      // Round-trips the text through Shift_JIS: the encoder replaces any character it cannot
      // represent with its fallback character, so decoding the bytes gives a different string. For
      // "abc" the two strings match and the result is false; an empty string also gives false, and
      // a null argument makes GetBytes throw.
      strSJis = Encoding.GetEncoding( "Shift_JIS" ).GetString( bytSJis );

      // Calling ToString on a string returns the same text, so this is a plain ordinal string
      // comparison of the original and the round-tripped text.
      return( ( checkString != strSJis.ToString() ) );
    }

    /// <summary>
    /// The accessors from here to SetAssetKeyCode only read or assign their backing fields, with no
    /// validation, so null or empty values pass straight through.
    /// </summary>
    public string GetProjectName()
    {
      return m_project_name;
    }

    public int GetAssetPriority()
    {
      return m_asset_priority;
    }

    public string GetAssetDirectory()
    {
      return m_asset_dir;
    }

    public string GetAssetID()
    {
      return m_asset_id;
    }

    public string GetAssetName()
    {
      return m_asset_name;
    }

    public string GetAssetLabel()
    {
      return m_asset_label;
    }

    public string GetAssetVersion()
    {
      return m_asset_version;
    }

    public string GetAssetCreatorName()
    {
      return m_asset_creator_name;
    }

    public string GetAssetEditorName()
    {
      return m_asset_editor_name;
    }

    public string GetAssetDescription()
    {
      return m_asset_description;
    }

    public string GetAssetTOS()
    {
      return m_asset_tos;
    }

    public string GetAssetKeyCode()
    {
      return m_asset_key_code;
    }

    /// <summary>
    /// Setting a value here changes only the in-memory field; nothing in these setters writes to
    /// disk or updates controls.
    /// </summary>
    public void SetProjectName( string name )
    {
      m_project_name = name;
    }

    public void SetAssetPriority( int priority )
    {
      m_asset_priority = priority;
    }

    public void SetAssetID( string id )
    {
      m_asset_id = id;
    }

    public void SetAssetName( string name )
    {
      m_asset_name = name;
    }

    public void SetAssetLabel( string label )
    {
      m_asset_label = label;
    }

    public void SetAssetVersion( string version )
    {
      m_asset_version = version;
    }

    public void SetAssetCreatorName( string name )
    {
      m_asset_creator_name = name;
    }

    public void SetAssetEditorName( string name )
    {
      m_asset_editor_name = name;
    }

    public void SetAssetDescription( string description )
    {
      m_asset_description = description;
    }

    public void SetAssetTOS( string tos )
    {
      m_asset_tos = tos;
    }

    public void SetAssetKeyCode( string key_code )
    {
      m_asset_key_code = key_code;
    }

    /// <summary>
    /// Draws random candidates until one differs from the id of every template in m_template_list.
    /// Random.Next returns a non-negative int below Int32.MaxValue, so the cast to UInt32 always
    /// gives a value under 2^31. Each collision breaks out of the scan and counts one retry; 0
    /// comes back only after 0xFFFFFFFF collisions, so in practice the loop runs until it finds a
    /// free value. With templates holding ids 5 and 9, a draw of 9 retries and a later draw of 12
    /// returns 12.
    /// </summary>
    public UInt32 GenerateTemplateID()
    {
      const UInt32 max_gnerate_retry= 0xFFFFFFFF;

      bool generate_flag= false;
      UInt32 retry_count= 0;
      UInt32 rnd_data;
      do
      {
        rnd_data= (UInt32)m_rnd.Next();

        generate_flag= true;

        foreach( sTemplate chk_template in m_template_list )
        {
          if( chk_template.id == rnd_data )
          {
            generate_flag= false;
            ++retry_count;
            break;
          }
        }

        // The limit is checked after every scan, so it bounds the loop even when every draw
        // collides.
        if( retry_count >= max_gnerate_retry )
        {
          return 0;
        }

      } while( generate_flag == false );

      return rnd_data;
    }

    /// <summary>
    /// Uses the same retry scheme as GenerateTemplateID, but checks against the parts of every
    /// template, so a part id is unique across the whole model rather than within one template.
    /// </summary>
    public UInt32 GeneratePartsID()
    {
      const UInt32 max_gnerate_retry= 0xFFFFFFFF;

      bool generate_flag= false;
      UInt32 retry_count= 0;
      UInt32 rnd_data;
      do
      {
        rnd_data= (UInt32)m_rnd.Next();

        generate_flag= true;

        foreach( sTemplate chk_template in m_template_list )
        {
          foreach( sParts chk_part in chk_template.parts_list )
          {
            if( chk_part.id == rnd_data )
            {
              generate_flag= false;
              // This break leaves only the inner parts loop; later templates are still scanned,
              // but the flag cannot become true again within this draw.
              break;
            }
          }
        }

        // The retry is counted once per draw, after all templates have been scanned.
        if( generate_flag == false )
        {
          ++retry_count;
        }

        if( retry_count >= max_gnerate_retry )
        {
          return 0;
        }

      } while( generate_flag == false );

      return rnd_data;
    }

    /// <summary>
    /// Unlike the other generators, this one compares the value against no list; the result is
    /// still in the range 0 to Int32.MaxValue - 1.
    /// </summary>
    public UInt32 GenerateAssetID()
    {
      return (UInt32)m_rnd.Next();
    }

    /// <summary>
    /// Uses the same retry scheme, checking against every entry of m_image_list. Image ids and part
    /// ids come from the same m_rnd sequence, but each is checked only against its own list.
    /// </summary>
    public UInt32 GenerateImageID()
    {
      const UInt32 max_gnerate_retry= 0xFFFFFFFF;

      bool generate_flag= false;
      UInt32 retry_count= 0;
      UInt32 rnd_data;
      do
      {
        rnd_data= (UInt32)m_rnd.Next();

        generate_flag= true;

        foreach( sImage chk_image in m_image_list )
        {
          if( chk_image.id == rnd_data )
          {
            generate_flag= false;
            break;
          }
        }

        if( generate_flag == false )
        {
          ++retry_count;
        }

        if( retry_count >= max_gnerate_retry )
        {
          return 0;
        }

      } while( generate_flag == false );

      return rnd_data;
    }

    /// <summary>
    /// The new template gets a fresh id from GenerateTemplateID, checked against the templates
    /// already present, before it is appended. Its other fields keep the values sTemplate starts
    /// with, and the name may be any string, duplicates included.
    /// </summary>
    public void AddTemplateData( string name )
    {
      sTemplate tmp_data= new sTemplate();
      tmp_data.id= GenerateTemplateID();
      tmp_data.template_name= name;

      m_template_list.Add( tmp_data );
    }

    /// <summary>
    /// Appends a part with a caller-supplied id, bypassing GeneratePartsID, so the caller is
    /// responsible for keeping ids unique. template_num must be a valid index, because the list
    /// indexer throws ArgumentOutOfRangeException otherwise.
    /// </summary>
    public void AddPartsData( int template_num, UInt32 id, string name, int region_id, int draw_priority, bool enabled )
    {
      sParts tmp_data= new sParts();
      tmp_data.id= id;
      tmp_data.parts_name= name;
      // The cast keeps the int's bits, so a negative region id such as -411520199 is stored as
      // 3883447097, the unsigned form that GetRegionIndex matches.
      tmp_data.region_id= (UInt32)region_id; 
      // Only draw_priority1 is set here; draw_priority2 and the remaining part fields keep the
      // values sParts starts with.
      tmp_data.draw_priority1= draw_priority; 
      tmp_data.enabled= enabled; 

      m_template_list[ template_num ].parts_list.Add( tmp_data );
    }

    /// <summary>
    /// Creates a part with a generated id and returns that id, which GetPartsIndexByID can later
    /// turn back into a position. The same valid-index requirement on template_num applies.
    /// </summary>
    public UInt32 AddPartsData( int template_num, string name )
    {
      sParts tmp_data= new sParts();
      tmp_data.id= GeneratePartsID();
      tmp_data.parts_name= name;

      m_template_list[ template_num ].parts_list.Add( tmp_data );

      return tmp_data.id;
    }

    /// <summary>
    /// An out-of-range index is ignored. Removal shifts every later template down by one position,
    /// so a saved index above the deleted one now refers to a different template.
    /// </summary>
    public void DeleteTemplateData( int index )
    {
      if( index >= 0 && index < m_template_list.Count )
      {
        m_template_list.RemoveAt( index );
      }
    }

    /// <summary>
    /// Both indices are range-checked before removal; the template's later parts shift down by one
    /// position.
    /// </summary>
    public void DeletePartsData( int template_num, int parts_num )
    {
      if( template_num >= 0 && template_num < m_template_list.Count &&
          parts_num >= 0 && parts_num < m_template_list[ template_num ].parts_list.Count )
      {
        m_template_list[ template_num ].parts_list.RemoveAt( parts_num );
      }
    }

    /// <summary>
    /// Removes an image by position, not by id. Part fields that hold this image's id in image1_id
    /// or image2_id are left unchanged here.
    /// </summary>
    public void DeleteImageData( int image_num )
    {
      if( image_num >= 0 && image_num < m_image_list.Count )
      {
        m_image_list.RemoveAt( image_num );
      }
    }

    /// <summary>
    /// This overload keeps a caller-supplied id, so existing image ids can be restored unchanged.
    /// No duplicate check is made on either id or path.
    /// </summary>
    public void AddImageData( UInt32 id, string path, int image_type, int x, int y, int width, int height )
    {
      sImage tmp_data= new sImage();
      tmp_data.id= id;
      tmp_data.path= path;
      tmp_data.image_type= image_type;
      tmp_data.x= x;
      tmp_data.y= y;
      tmp_data.width= width;
      tmp_data.height= height;

      m_image_list.Add( tmp_data );
    }

    /// <summary>
    /// Takes a fresh id from GenerateImageID. The path is not checked against existing entries;
    /// IsExistImage performs that check separately.
    /// </summary>
    public void AddImageData( string path, int image_type, int x, int y, int width, int height )
    {
      sImage tmp_data= new sImage();
      tmp_data.id= GenerateImageID();
      tmp_data.path= path;
      tmp_data.image_type= image_type;
      tmp_data.x= x;
      tmp_data.y= y;
      tmp_data.width= width;
      tmp_data.height= height;

      m_image_list.Add( tmp_data );
    }

    /// <summary>
    /// A loop over templates should use this count and re-read it after any add or delete.
    /// </summary>
    public int GetTemplateListSize()
    {
      return m_template_list.Count;
    }

    /// <summary>
    /// Negative and too-large indices both return 0, so a caller looping up to this count never
    /// touches an absent template.
    /// </summary>
    public int GetPartsListSize( int template_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num >= m_template_list.Count )
      {
        return 0;
      }

      return m_template_list[ template_num ].parts_list.Count;
    }

    /// <summary>
    /// Image positions counted here can change after SortImageList.
    /// </summary>
    public int GetImageListSize()
    {
      return m_image_list.Count;
    }

    /// <summary>
    /// The single-index template getters follow this shape: a negative check, an upper-bound check
    /// against Count, and a neutral default when either fails.
    /// </summary>
    public bool GetTemplateEnabled( int num )
    {
      if( num < 0 )
      {
        return false;
      }

      if( num < m_template_list.Count )
      {
        return m_template_list[ num ].enabled;
      }

      return false;
    }

    /// <summary>
    /// An id of 0 is returned for a rejected index and is also the value the generators return when
    /// they give up.
    /// </summary>
    public UInt32 GetTemplateID( int num )
    {
      if( num < 0 )
      {
        return 0;
      }

      if( num < m_template_list.Count )
      {
        return m_template_list[ num ].id;
      }

      return 0;
    }

    public string GetTemplateName( int num )
    {
      if( num < 0 )
      {
        return "";
      }

      if( num < m_template_list.Count )
      {
        return m_template_list[ num ].template_name;
      }

      return "";
    }

    /// <summary>
    /// tag_num is checked only against the length of template_tag, whose size comes from sTemplate.
    /// </summary>
    public string GetTemplateTag( int template_num, int tag_num )
    {
      if( template_num < 0 )
      {
        return "";
      }

      if( template_num < m_template_list.Count )
      {
        if( tag_num < m_template_list[ template_num ].template_tag.Length )
        {
          return m_template_list[ template_num ].template_tag[ tag_num ];
        }

        return "";
      }

      return "";
    }

    /// <summary>
    /// The thumbnail accessors treat thumbnail_parts as 16 fixed slots per template, so parts_num
    /// here is a slot number from 0 to 15, not an index into parts_list.
    /// </summary>
    public UInt32 GetThumbnailPartsID( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          return m_template_list[ template_num ].thumbnail_parts[ parts_num ].id;
        }

        return 0;
      }

      return 0;
    }

    /// <summary>
    /// Thumbnail slots keep region_id as a signed int, the same form GetRegionID returns.
    /// </summary>
    public int GetThumbnailPartsRegionID( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          return m_template_list[ template_num ].thumbnail_parts[ parts_num ].region_id;
        }

        return 0;
      }

      return 0;
    }

    public int GetThumbnailPartsPartNumber( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          return m_template_list[ template_num ].thumbnail_parts[ parts_num ].part_number;
        }

        return 0;
      }

      return 0;
    }

    public int GetThumbnailPartsColorNumber( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          return m_template_list[ template_num ].thumbnail_parts[ parts_num ].color_number;
        }

        return 0;
      }

      return 0;
    }

    /// <summary>
    /// Searches one template's parts linearly and returns the position of the first matching id. It
    /// returns -1 for a bad template index or when no part matches, so callers must check for -1
    /// before indexing.
    /// </summary>
    public int GetPartsIndexByID( int template_num, UInt32 id )
    {
      if( template_num < 0 )
      {
        return -1;
      }

      if( template_num < m_template_list.Count )
      {
        for( int i= 0; i < m_template_list[ template_num ].parts_list.Count; ++i )
        {
          if( m_template_list[ template_num ].parts_list[ i ].id == id )
          {
            return i;
          }
        }
      }

      return -1;
    }

    /// <summary>
    /// The part getters share a two-level check: template_num against m_template_list.Count, then
    /// parts_num against that template's parts_list.Count, returning the default when either check
    /// fails.
    /// </summary>
    public UInt32 GetPartsID( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].id;
        }

        return 0;
      }

      return 0;
    }

    public string GetPartsName( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return "";
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].parts_name;
        }

        return "";
      }

      return "";
    }

    /// <summary>
    /// Part region ids are UInt32, unlike the signed thumbnail ones, so they can be passed to
    /// GetRegionIndex directly.
    /// </summary>
    public UInt32 GetPartsRegionID( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].region_id;
        }

        return 0;
      }

      return 0;
    }

    public int GetPartsPartNumber( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].part_number;
        }

        return 0;
      }

      return 0;
    }

    /// <summary>
    /// On a rejected index this getter returns 1 rather than 0.
    /// </summary>
    public int GetPartsLayerNum( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 1;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].layer_num;
        }

        return 1;
      }

      return 1;
    }

    public int GetPartsScope( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].scope;
        }

        return 0;
      }

      return 0;
    }

    public int GetPartsMoveType( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].move_type;
        }

        return 0;
      }

      return 0;
    }

    public int GetPartsRotationType( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].rotation_type;
        }

        return 0;
      }

      return 0;
    }

    public int GetPartsScalingType( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].scaling_type;
        }

        return 0;
      }

      return 0;
    }

    public bool GetPartsEnabled( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return false;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].enabled;
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Reads default_color_num, the same field that SetPartsDefaultColorNum writes.
    /// </summary>
    public int GetPartsTemplateColorNum( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].default_color_num;
        }

        return 0;
      }

      return 0;
    }

    public int GetPartsDrawPriority1( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].draw_priority1;
        }

        return 0;
      }

      return 0;
    }

    public int GetPartsDrawPriority2( int template_num, int parts_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          return m_template_list[ template_num ].parts_list[ parts_num ].draw_priority2;
        }

        return 0;
      }

      return 0;
    }

    /// <summary>
    /// A third check bounds the color slot index by the length of the part's color_icon_type array.
    /// </summary>
    public int GetPartsColorIconType( int template_num, int parts_num, int color_num )
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            return m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type[ color_num ];
          }

          return 0;
        }

        return 0;
      }

      return 0;
    }

    /// <summary>
    /// A rejected index yields a freshly constructed sColor, so callers always receive a value. The
    /// color_num bound is the length of color_icon_type, the same bound used by the color2 and
    /// image-id accessors.
    /// </summary>
    public sColor GetPartsColorIconColor1( int template_num, int parts_num, int color_num)
    {
      sColor tmp_color= new sColor();

      if( template_num < 0 )
      {
        return tmp_color;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            return m_template_list[ template_num ].parts_list[ parts_num ].color_icon_color1[ color_num ];
          }
          
          return tmp_color;
        }

        return tmp_color;
      }

      return tmp_color;
    }

    public sColor GetPartsColorIconColor2( int template_num, int parts_num, int color_num)
    {
      sColor tmp_color= new sColor();

      if( template_num < 0 )
      {
        return tmp_color;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            return m_template_list[ template_num ].parts_list[ parts_num ].color_icon_color2[ color_num ];
          }

          return tmp_color;
        }

        return tmp_color;
      }

      return tmp_color;
    }

    /// <summary>
    /// Like the icon-color getters, this one bounds color_num by color_icon_type's length before
    /// reading image1_id.
    /// </summary>
    public UInt32 GetPartsImage1ID( int template_num, int parts_num, int color_num)
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            return m_template_list[ template_num ].parts_list[ parts_num ].image1_id[ color_num ];
          }

          return 0;
        }

        return 0;
      }

      return 0;
    }

    public UInt32 GetPartsImage2ID( int template_num, int parts_num, int color_num)
    {
      if( template_num < 0 )
      {
        return 0;
      }

      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            return m_template_list[ template_num ].parts_list[ parts_num ].image2_id[ color_num ];
          }

          return 0;
        }

        return 0;
      }

      return 0;
    }

    /// <summary>
    /// The image getters take a position in m_image_list, and SortImageList can change which image
    /// sits at that position.
    /// </summary>
    public UInt32 GetImageID( int image_num)
    {
      if( image_num < 0 )
      {
        return 0;
      }

      if( image_num < m_image_list.Count )
      {
        return m_image_list[ image_num ].id;
      }

      return 0;
    }

    public string GetImagePath( int image_num)
    {
      if( image_num < 0 )
      {
        return "";
      }

      if( image_num < m_image_list.Count )
      {
        return m_image_list[ image_num ].path;
      }

      return "";
    }

    public int GetImageX( int image_num)
    {
      if( image_num < 0 )
      {
        return 0;
      }

      if( image_num < m_image_list.Count )
      {
        return m_image_list[ image_num ].x;
      }

      return 0;
    }

    public int GetImageY( int image_num)
    {
      if( image_num < 0 )
      {
        return 0;
      }

      if( image_num < m_image_list.Count )
      {
        return m_image_list[ image_num ].y;
      }

      return 0;
    }

    public int GetImageWidth( int image_num)
    {
      if( image_num < 0 )
      {
        return 0;
      }

      if( image_num < m_image_list.Count )
      {
        return m_image_list[ image_num ].width;
      }

      return 0;
    }

    public int GetImageHeight( int image_num)
    {
      if( image_num < 0 )
      {
        return 0;
      }

      if( image_num < m_image_list.Count )
      {
        return m_image_list[ image_num ].height;
      }

      return 0;
    }

    /// <summary>
    /// The template setters check only the upper bound against Count before writing to the stored
    /// element.
    /// </summary>
    public void SetTemplateEnabled( int num, bool flag )
    {
      if( num < m_template_list.Count )
      {
        m_template_list[ num ].enabled= flag;
        return;
      }
    }

    public void SetTemplateID( int num, UInt32 id )
    {
      if( num < m_template_list.Count )
      {
        m_template_list[ num ].id= id;
        return;
      }
    }

    /// <summary>
    /// Renaming does not touch the template's id, so id-based lookups are unaffected.
    /// </summary>
    public void SetTemplateName( int num, string name )
    {
      if( num < m_template_list.Count )
      {
        m_template_list[ num ].template_name= name;
        return;
      }
    }

    /// <summary>
    /// Writes into the template's tag array in place when tag_num is below the array's length.
    /// </summary>
    public void SetTemplateTag( int template_num, int tag_num, string tag )
    {
      if( template_num < m_template_list.Count )
      {
        if( tag_num < m_template_list[ template_num ].template_tag.Length )
        {
          m_template_list[ template_num ].template_tag[ tag_num ]= tag;
        }
      }
    }

    /// <summary>
    /// The thumbnail setters check template_num at both ends and check parts_num against the
    /// 16-slot size.
    /// </summary>
    public void SetThumbnailPartsID( int template_num, int parts_num, UInt32 id )
    {
      if( template_num >= 0 && template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          m_template_list[ template_num ].thumbnail_parts[ parts_num ].id= id;
        }
      }
    }

    /// <summary>
    /// The value is stored as a signed int, matching what GetRegionID returns for the chosen index.
    /// </summary>
    public void SetThumbnailPartsRegionID( int template_num, int parts_num, int region_id )
    {
      if( template_num >= 0 && template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          m_template_list[ template_num ].thumbnail_parts[ parts_num ].region_id= region_id;
        }
      }
    }

    public void SetThumbnailPartsPartNumber( int template_num, int parts_num, int part_number )
    {
      if( template_num >= 0 && template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          m_template_list[ template_num ].thumbnail_parts[ parts_num ].part_number= part_number;
        }
      }
    }

    public void SetThumbnailPartsColorNumber( int template_num, int parts_num, int color_number )
    {
      if( template_num >= 0 && template_num < m_template_list.Count )
      {
        if( parts_num < 16 )
        {
          m_template_list[ template_num ].thumbnail_parts[ parts_num ].color_number= color_number;
        }
      }
    }

    /// <summary>
    /// Changing a part's id here does not update other places that hold the old id, such as
    /// thumbnail slots. GetPartsIndexByID will then find the part only under the new id.
    /// </summary>
    public void SetPartsID( int template_num, int parts_num, UInt32 id )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].id= id;
        }
      }
    }

    public void SetPartsName( int template_num, int parts_num, string name )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].parts_name= name;
        }
      }
    }

    /// <summary>
    /// Takes the unsigned form of a region id, the same form that AddPartsData stores after its
    /// cast.
    /// </summary>
    public void SetPartsRegionID( int template_num, int parts_num, UInt32 id )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].region_id= id;
        }
      }
    }

    public void SetPartsPartNumber( int template_num, int parts_num, int part_number )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].part_number= part_number;
        }
      }
    }

    public void SetPartsLayerNum( int template_num, int parts_num, int layer_num )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].layer_num= layer_num;
        }
      }
    }

    public void SetPartsScope( int template_num, int parts_num, int scope )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].scope= scope;
        }
      }
    }

    public void SetPartsMoveType( int template_num, int parts_num, int move_type )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].move_type= move_type;
        }
      }
    }

    public void SetPartsRotationType( int template_num, int parts_num, int rotation_type )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].rotation_type= rotation_type;
        }
      }
    }

    public void SetPartsEnabled( int template_num, int parts_num, bool flag )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].enabled= flag;
        }
      }
    }

    /// <summary>
    /// Writes default_color_num, the field that GetPartsTemplateColorNum returns.
    /// </summary>
    public void SetPartsDefaultColorNum( int template_num, int parts_num, int color_num )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].default_color_num= color_num;
        }
      }
    }

    public void SetPartsScalingType( int template_num, int parts_num, int scaling_type )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].scaling_type= scaling_type;
        }
      }
    }

    public void SetPartsDrawPriority1( int template_num, int parts_num, int draw_priority )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].draw_priority1= draw_priority;
        }
      }
    }

    public void SetPartsDrawPriority2( int template_num, int parts_num, int draw_priority )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          m_template_list[ template_num ].parts_list[ parts_num ].draw_priority2= draw_priority;
        }
      }
    }

    /// <summary>
    /// The color-slot setters use the same three-level check as their getters, so a color_num at or
    /// beyond color_icon_type's length is ignored.
    /// </summary>
    public void SetPartsColorIconType( int template_num, int parts_num, int color_num, int color_icon_type )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type[ color_num ]= color_icon_type;
          }
        }
      }
    }

    public void SetPartsColorIconColor1( int template_num, int parts_num, int color_num, sColor color )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            m_template_list[ template_num ].parts_list[ parts_num ].color_icon_color1[ color_num ]= color;
          }
        }
      }
    }

    public void SetPartsColorIconColor2( int template_num, int parts_num, int color_num, sColor color )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            m_template_list[ template_num ].parts_list[ parts_num ].color_icon_color2[ color_num ]= color;
          }
        }
      }
    }

    /// <summary>
    /// Stores an image id for one color slot, bounded like the other color-slot setters.
    /// </summary>
    public void SetPartsImage1ID( int template_num, int parts_num, int color_num, UInt32 id )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            m_template_list[ template_num ].parts_list[ parts_num ].image1_id[ color_num ]= id;
          }
        }
      }
    }

    public void SetPartsImage2ID( int template_num, int parts_num, int color_num, UInt32 id )
    {
      if( template_num < m_template_list.Count )
      {
        if( parts_num < m_template_list[ template_num ].parts_list.Count )
        {
          if( color_num < m_template_list[ template_num ].parts_list[ parts_num ].color_icon_type.Length )
          {
            m_template_list[ template_num ].parts_list[ parts_num ].image2_id[ color_num ]= id;
          }
        }
      }
    }

    /// <summary>
    /// The image setters check only the upper bound against m_image_list.Count.
    /// </summary>
    public void SetImageID( int image_num, UInt32 id )
    {
      if( image_num < m_image_list.Count )
      {
        m_image_list[ image_num ].id= id;
      }
    }

    public void SetImagePath( int image_num, string path )
    {
      if( image_num < m_image_list.Count )
      {
        m_image_list[ image_num ].path= path;
      }
    }

    /// <summary>
    /// Position and size are stored as given, with no clamping against the image's own dimensions.
    /// </summary>
    public void SetImageX( int image_num, int x )
    {
      if( image_num < m_image_list.Count )
      {
        m_image_list[ image_num ].x= x;
      }
    }

    public void SetImageY( int image_num, int y )
    {
      if( image_num < m_image_list.Count )
      {
        m_image_list[ image_num ].y= y;
      }
    }

    public void SetImageWidth( int image_num, int width )
    {
      if( image_num < m_image_list.Count )
      {
        m_image_list[ image_num ].width= width;
      }
    }

    public void SetImageHeight( int image_num, int height )
    {
      if( image_num < m_image_list.Count )
      {
        m_image_list[ image_num ].height= height;
      }
    }

    /// <summary>
    /// Compares paths as exact, case-sensitive strings, so two spellings of the same file count as
    /// different images. An empty image list gives false.
    /// </summary>
    public bool IsExistImage( string image_path )
    {
      foreach( sImage chk_image in m_image_list )
      {
        if( chk_image.path == image_path )
        {
          return true;
        }
      }

      return false;
    }

    public string GetIMLastDirectory()
    {
      return m_im_last_directory;
    }

    public int GetIMTrimFlag()
    {
      return m_im_trim_flag;
    }

    public int GetSCAddDefaultFlag()
    {
      return m_sc_add_default_flag;
    }

    public int GetSCDefaultParts()
    {
      return m_sc_default_parts;
    }

    /// <summary>
    /// Updates the in-memory field, then passes the same directory to Module1 along with
    /// pINISetting, so later reads through GetIMLastDirectory agree with the value given there. The
    /// method is marked unsafe so that pINISetting can be used.
    /// </summary>
    public unsafe void SetIMLastDirectory( string directory )
    {
      m_im_last_directory= directory;
      Module1.SetIMLastDirectory( pINISetting, directory );
    }

    /// <summary>
    /// List.Sort orders the images by sImage's own comparison. Any image position a caller has
    /// saved may point to a different image afterwards.
    /// </summary>
    public void SortImageList()
    {
      m_image_list.Sort();
    }

    /// <summary>
    /// Maps a 1-based index from 1 to 27 to a fixed 32-bit region id, returning 0 for 0, negatives
    /// or anything above 27. Several ids are negative ints; GetRegionIndex lists the same bit
    /// patterns as unsigned values, so -411520199 here matches 3883447097 there (4294967296 -
    /// 411520199), and index 6 round-trips.
    /// </summary>
    public int GetRegionID( int index )
    {
      switch( index )
      {
        case 1:
          {
            return 635413537;
          }
        case 2:
          {
            return 1601080375;
          }
        case 3:
          {
            return 441459355;
          }
        case 4:
          {
            return 47476721;
          }
        case 5:
          {
            return 953458959;
          }
        case 6:
          {
            return -411520199;
          }
        case 7:
          {
            return -1698345236;
          }
        case 8:
          {
            return 1782044325;
          }
        case 9:
          {
            return 1215557914;
          }
        case 10:
          {
            return -730209914;
          }
        case 11:
          {
            return -1442318021;
          }
        case 12:
          {
            return 1983365125;
          }
        case 13:
          {
            return -1030666270;
          }
        case 14:
          {
            return -1893406288;
          }
        case 15:
          {
            return -90765766;
          }
        case 16:
          {
            return -1334386300;
          }
        case 17:
          {
            return -584538365;
          }
        case 18:
          {
            return -202971223;
          }
        case 19:
          {
            return -1475888008;
          }
        case 20:
          {
            return 815264198;
          }
        case 21:
          {
            return 219262794;
          }
        case 22:
          {
            return 2137580338;
          }
        case 23:
          {
            return -1641287325;
          }
        case 24:
          {
            return 254255437;
          }
        case 25:
          {
            return 1523891304;
          }
        case 26:
          {
            return 1164819872;
          }
        case 27:
          {
            return -905364194;
          }
        default:
          {
            return 0;
          }
      }
    }

    /// <summary>
    /// Inverts GetRegionID over unsigned ids, so a value from GetPartsRegionID can be passed
    /// directly. Any id outside the table gives 0, which is also GetRegionID's result for an
    /// unknown index.
    /// </summary>
    public int GetRegionIndex( UInt32 region_id )
    {
      switch( region_id )
      {
        case 635413537:
          {
            return 1;
          }
        case 1601080375:
          {
            return 2;
          }
        case 441459355:
          {
            return 3;
          }
        case 47476721:
          {
            return 4;
          }
        case 953458959:
          {
            return 5;
          }
        // The signed values from GetRegionID appear here as their unsigned equivalents; for
        // example, -1698345236 becomes 2596622060 and maps back to index 7.
        case 3883447097:
          {
            return 6;
          }
        case 2596622060:
          {
            return 7;
          }
        case 1782044325:
          {
            return 8;
          }
        case 1215557914:
          {
            return 9;
          }
        case 3564757382:
          {
            return 10;
          }
        case 2852649275:
          {
            return 11;
          }
        case 1983365125:
          {
            return 12;
          }
        case 3264301026:
          {
            return 13;
          }
        case 2401561008:
          {
            return 14;
          }
        case 4204201530:
          {
            return 15;
          }
        case 2960580996:
          {
            return 16;
          }
        case 3710428931:
          {
            return 17;
          }
        case 4091996073:
          {
            return 18;
          }
        case 2819079288:
          {
            return 19;
          }
        case 815264198:
          {
            return 20;
          }
        case 219262794:
          {
            return 21;
          }
        case 2137580338:
          {
            return 22;
          }
        case 2653679971:
          {
            return 23;
          }
        case 254255437:
          {
            return 24;
          }
        case 1523891304:
          {
            return 25;
          }
        case 1164819872:
          {
            return 26;
          }
        case 3389603102:
          {
            return 27;
          }
        default:
          {
            return 0;
          }
      }
    }
  }
}
