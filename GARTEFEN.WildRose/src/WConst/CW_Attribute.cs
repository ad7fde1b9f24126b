/*
 * Defines string constants for attribute names, grouped roughly by purpose. The groups cover
 * drawing geometry and styling, text layout, table and margin placement, and text-search hints.
 * Further groups cover ECG wave display, document and person metadata, signal acquisition and
 * gateway job settings. Because the values are const, the compiler copies them into each calling
 * assembly. Changing one therefore takes effect only after every assembly that uses it is rebuilt.
 * Readers and writers that share these constants agree on spelling; a literal typed elsewhere
 * would not be kept in step.
 */
namespace GARTEFEN.WildRose.WConst
{
    public static class CW_Attribute
    {
        public const string A_Color = "color";
        public const string A_Width = "width";
        public const string A_Height = "height";
        public const string A_Unit = "unit";
        /// <summary>
        /// XML attribute matching is case-sensitive, so camel-case values such as labelWidth must
        /// keep their exact casing on both the writing and the reading side.
        /// </summary>
        public const string A_LabelWidth = "labelWidth";
        public const string A_ValueWidth = "valueWidth";
        public const string A_UnitWidth = "unitWidth";
        public const string A_ID = "id";
        public const string A_ValueId = "valueId";
        public const string A_X = "x";
        public const string A_Y = "y";
        public const string A_X1 = "x1";
        public const string A_Y1 = "y1";
        public const string A_X2 = "x2";
        public const string A_Y2 = "y2";
        public const string A_Visible = "visible";
        public const string A_Rotation = "rotation";
        public const string A_Style = "style";
        public const string A_Type = "type";
        public const string A_ForeColor = "foreColor";
        public const string A_BackColor = "backColor";
        public const string A_HatchStyle = "hatchStyle";
        public const string A_Name = "name";
        public const string A_Size = "size";
        public const string A_Text = "text";
        public const string A_Format = "format";
        public const string A_Outline = "outline";
        public const string A_OutlineColor = "outlineColor";
        /// <summary>
        /// Several values are shorter than their constant names, such as hAlign, vAlign, col and
        /// idx. No rule derives a value from its name, so search by value when tracing an attribute
        /// in a document.
        /// </summary>
        public const string A_HorizontalAlign = "hAlign";
        public const string A_VerticalAlign = "vAlign";
        public const string A_Reverse = "reverse";
        public const string A_Vertical = "vertical";
        public const string A_WordWrap = "wordWrap";
        public const string A_LineLimit = "lineLimit";
        public const string A_ClipText = "clipText";
        public const string A_Trimming = "trimming";
        public const string A_Row = "row";
        public const string A_Column = "col";
        public const string A_Index = "idx";
        public const string A_Top = "top";
        public const string A_Left = "left";
        public const string A_Right = "right";
        public const string A_Bottom = "bottom";
        public const string A_Body = "body";
        public const string A_Foot = "foot";
        public const string A_Margin = "margin";
        public const string A_Overlay = "overaly";
        public const string A_ShowLeft = "showLeft";
        public const string A_ShowRight = "showRight";
        public const string A_Key = "key";
        public const string A_StartHint = "startHint";
        public const string A_EndHint = "endHint";
        public const string A_Pattern = "pattern";
        public const string A_FindReverse = "findReverse";
        public const string A_MultiBlock = "multiBlock";
        public const string A_DateFormat = "dateFormat";
        public const string A_WaveStyle = "waveStyle";
        public const string A_Speed = "speed";
        /// <summary>
        /// The gain and rhythm-channel attributes parallel the LimbGain, ChestGain and RhythmCh1 to
        /// RhythmCh3 element names in CW_Element. The attribute values begin with a lower-case
        /// letter, while the element names are capitalized.
        /// </summary>
        public const string A_LimbGain = "limbGain";
        public const string A_ChestGain = "chestGain";
        public const string A_ShowLabel = "showLabel";
        /// <summary>
        /// The three rhythm-channel attributes are numbered from 1, not 0.
        /// </summary>
        public const string A_RhythmCh1 = "rhythmCh1";
        public const string A_RhythmCh2 = "rhythmCh2";
        public const string A_RhythmCh3 = "rhythmCh3";
        public const string A_DocType = "docType";
        public const string A_Code = "code";
        public const string A_Desc = "desc";
        public const string A_FirstName = "firstName";
        public const string A_MiddleName = "middleName";
        public const string A_LastName = "lastName";
        public const string A_Prefix = "prefix";
        public const string A_Suffix = "suffix";
        public const string A_Role = "role";
        public const string A_Contact = "contact";
        public const string A_AccessionNumber = "accessionNumber";
        public const string A_Lead = "lead";
        public const string A_SamplingRate = "samplingRate";
        public const string A_SampleCount = "sampleCount";
        public const string A_Amplitude = "amplitude";
        public const string A_HighPass = "highPass";
        public const string A_LowPass = "lowPass";
        public const string A_AC = "ac";
        public const string A_Muscle = "muscle";
        public const string A_BaseLine = "baseLine";
        public const string A_Seq = "seq";
        public const string A_Hash = "hash";
        public const string A_Path = "path";
        public const string A_Vendor = "vendor";
        public const string A_Model = "model";
        public const string A_Value = "value";
        public const string A_Outbound = "outbound";
        public const string A_EnableDebug = "enableDebug";
        public const string A_CompletionWait = "completionWait";
        public const string A_BundleWait = "bundleWait";
        public const string A_Interval = "interval";
        public const string A_Inactivity = "inactivity";
        public const string A_MetaItem = "metaItem";
        public const string A_Regex = "regex";
    };
}
