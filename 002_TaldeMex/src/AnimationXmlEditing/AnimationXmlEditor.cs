/*
 * Loads a timing XML fragment from a stream, collects the animEffect elements that carry both
 * filter and transition attributes, and edits the tree in two passes against a stored document
 * read from the path given by ReadStoredPath. ApplyRelationChanges copies the effects and build
 * entries chosen by a list of FrameSpan relations into the stored document's two lists, renumbers
 * their spid and grpId values into dense indexes and saves it back. RebuildEffectGroups reads
 * those lists again and grafts copies into the loaded document under after-effect containers,
 * remapping ids through spidMap and groupLinks. Every new cTn and copied animEffect takes its
 * presetsubtype from the shared maxFrame counter, which the constructor seeds with the highest
 * existing value. SaveToFile or SaveToStream then writes the edited document.
 */
using System.Xml;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SyvoMex;

namespace AnimationXmlEditing
{
	/// <summary>
	/// Reuses the document, rootElement, animationElement, sequenceElement, nodes and maxFrame
	/// members of AnimationReader, which the constructor fills and every editing method below reads
	/// or mutates.
	/// </summary>
	internal class AnimationXmlEditor : AnimationXmlReading.AnimationReader
	{
		/// <summary>
		/// Maps a relation's position in the list passed to RebuildEffectGroups to that relation's
		/// StartFrame. It is rebuilt on each such call and read through the indexer by
		/// ImportEffect, AppendToChildTimeList and ShapeMatcher, which throw KeyNotFoundException
		/// for a missing key.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, int> spidMap;
		/// <summary>
		/// Holds one link per stored build entry whose spid is a key of spidMap. The group matchers
		/// search it so that imported copies of the same stored (spid, grpId) pair reuse one
		/// precomputed grpId.
		/// </summary>
		private System.Collections.Generic.List<ShapeGroupLink> groupLinks;

        /// <summary>
        /// Parses the whole stream at construction, reading from the stream's current position.
        /// Nothing is edited until ApplyRelationChanges or RebuildEffectGroups is called.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public AnimationXmlEditor(Stream stream)
		{
			// Runs before any field is touched, as every constructor in this file does.
			Bootstrap.StartupHelper.EnsureInitialized();

			spidMap = new System.Collections.Generic.Dictionary<int, int>();
			groupLinks = new System.Collections.Generic.List<ShapeGroupLink>();

			sourceStream = stream;
			document = new System.Xml.XmlDocument();
			// A null resolver keeps Load from fetching external DTDs or entities named in the
			// slide XML.
			document.XmlResolver = null;
            // Load throws XmlException on malformed input, so construction fails instead of
            // returning a partly filled editor.
            document.Load(stream);
            if (document != null) {
                rootElement = document.DocumentElement;

                // Only the first p:cTn child of the root is processed. The foreach casts every
                // child to XmlElement, so the root must hold only element children.
                foreach (XmlElement xmlElement in rootElement.ChildNodes) {
                    // The match is on the prefixed name string, not on the namespace URI, so the
                    // element must use exactly the prefix p to be found.
                    if (xmlElement.Name == "p:cTn") {
                        animationElement = xmlElement;
                        // sequenceElement becomes the first p:childTnLst directly under that
                        // p:cTn. It stays null if there is none, and ResolveRepeats and
                        // GetMaxGroupId read it.
                        foreach(XmlElement child in animationElement.ChildNodes)
							if(child.Name == "p:childTnLst")
							{
                            sequenceElement = child;
                            break;
							}
                        // The order matters. Effects are collected first so that ResolveRepeats
                        // can see them. The highest presetsubtype is found last so that later
                        // renumbering continues above every existing value.
                        nodes.Clear();
                        CollectAnimEffects(animationElement);
                        ResolveRepeats();
                        FindMaxPresetSubtype(animationElement);
                        break;
                    }
                }
            }
		}

        /// <summary>
        /// Depth-first walk in document order over element nodes only. A qualifying animEffect is
        /// recorded with nodes.Count as its second argument, so the first one found gets 0, the
        /// next 1, and so on. Its subtree is not searched further, so a qualifying effect nested
        /// inside another is not collected.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void CollectAnimEffects(XmlElement element) {
            if (element.Name == "p:animEffect" && element.HasAttribute("filter") && element.HasAttribute("transition")) {
                nodes.Add(new AnimationXmlReading.AnimationReader.AnimationNode(element, nodes.Count));
                return;
            }
            if (element.HasChildNodes) {
                foreach (XmlNode childnode in element.ChildNodes) {
                    if (childnode.NodeType == XmlNodeType.Element)
                        CollectAnimEffects((XmlElement)childnode);
                }
            }
        }

        /// <summary>
        /// Visits every collected node except the one at index 0. A node whose Repeat is -1 becomes
        /// 0 when a direct child of sequenceElement has a spid equal to the node's FirstIndex as
        /// text and a grpId of "0". For example, FirstIndex 7 with a child spid="7" grpId="0" sets
        /// Repeat to 0. With two or more nodes, sequenceElement must be set, and its children must
        /// all be elements for the cast.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void ResolveRepeats()
		{
            if(nodes.Count>0){
                for(int i=1;i<nodes.Count;i++) {
                    AnimationXmlReading.AnimationReader.AnimationNode node=nodes.ElementAt(i);
                    if(node.Repeat==-1){
                        foreach(XmlElement el in sequenceElement.ChildNodes) {
                            if(el.GetAttribute("spid") ==node.FirstIndex.ToString() && el.GetAttribute("grpId") == "0") {
                                node.SetRepeat(0);
				                break;
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Returns the nearest p:spTgt ancestor, starting from the element's parent. The element
		/// must lie inside a p:spTgt, otherwise the walk passes the root and ParentNode becomes
		/// null.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private XmlNode FindShapeTarget(XmlElement element)
		{
            XmlNode ret=element.ParentNode;
            while(ret.Name !="p:spTgt")
                ret=ret.ParentNode;
            return ret;
		}

        /// <summary>
        /// Overwrites the attribute on the element and every descendant element that already
        /// carries it, and never adds it anywhere. This is how a copied subtree gets one spid or
        /// grpId throughout.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void SetAttributeRecursive(XmlElement element, string name, string value)
		{
            //递归赋值
            if(element.HasAttribute(name))
                element.SetAttribute(name,value);
            if(element.HasChildNodes) {
				foreach(XmlNode el in element.ChildNodes) {
			        if(el.NodeType == XmlNodeType.Element)
				        SetAttributeRecursive((XmlElement)el, name, value);
				}
            }
		}

        /// <summary>
        /// Gives each animEffect that has presetsubtype the next counter value, in document order.
        /// For example, with maxFrame 10, two such effects get 11 and 12 and maxFrame ends at 12.
        /// presetsubtype on other element names is left as it is.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void RenumberPresetSubtypes(XmlElement element) {
            if(element.Name =="p:animEffect" && element.HasAttribute("presetsubtype")) {
                maxFrame+=1;
                element.SetAttribute("presetsubtype",maxFrame.ToString());
            }
            if(element.HasChildNodes) {
                foreach(XmlNode el in element.ChildNodes) {
                    if(el.NodeType==XmlNodeType.Element)//不是文本节点
                        RenumberPresetSubtypes((XmlElement)el);
                }
            }
		}

        /// <summary>
        /// Returns the highest grpId among the direct children of sequenceElement whose spid text
        /// equals shapeId, or -1 when none match or there is no sequence. For example, grpIds 0 and
        /// 2 give 2. Callers add 1, so a shape with no entries gets group 0. A matching child
        /// without grpId makes Convert.ToInt32 throw FormatException on the empty string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private int GetMaxGroupId(string shapeId)
		{
            if(sequenceElement==null)
                return -1;
            int ret=-1;
            foreach(XmlElement el in sequenceElement.ChildNodes) {
                if(el.GetAttribute("spid") ==shapeId) {
                    int tmp=Convert.ToInt32(el.GetAttribute("grpId"));
					if(tmp>ret)
						ret=tmp;
                }
            }
            return ret;
		}

        /// <summary>
        /// GetElementsByTagName searches the whole document by qualified name, so this returns S_OK
        /// when animationElement is set and a p:childTnLst exists anywhere, not only under
        /// animationElement.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private HRESULT HasChildTimeList()
		{
            if(animationElement == null)
                return HRESULT.S_FAILED;
            XmlNodeList ls=document.GetElementsByTagName("p:childTnLst");
            if(ls != null && ls.Count>0)
                return HRESULT.S_OK;
            else
                return HRESULT.S_FAILED;
            
		}

        /// <summary>
        /// Performs the same test as HasChildTimeList: S_OK when animationElement is set and the
        /// document holds any p:childTnLst.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private HRESULT HasTimeNodeList()
		{
            if(animationElement == null)
                return HRESULT.S_FAILED;
            XmlNodeList ls=document.GetElementsByTagName("p:childTnLst");
            if(ls != null && ls.Count>0)
                return HRESULT.S_OK;
            else
                return HRESULT.S_FAILED;
		}

        /// <summary>
        /// Raises maxFrame to the largest presetsubtype found in the subtree and never lowers it.
        /// For example, starting at 0 and meeting 3, 9 and 4 leaves 9. A non-numeric value throws
        /// FormatException. The recursion stops at non-element nodes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void FindMaxPresetSubtype(XmlNode node)
		{
			if(node == null || node.NodeType != XmlNodeType.Element)
				return;
			XmlElement tmp=(XmlElement)node;
			if(tmp != null && tmp.HasAttribute("presetsubtype") && maxFrame < Convert.ToInt32(tmp.GetAttribute("presetsubtype")))
				maxFrame=Convert.ToInt32(tmp.GetAttribute("presetsubtype"));
			if(node.HasChildNodes) {
				foreach(XmlNode el in node.ChildNodes) {
					FindMaxPresetSubtype(el);
				}
			}
		}

        /// <summary>
        /// Appends, in preorder and including node itself, every element with the given name whose
        /// attribute equals value. The list is only appended to, so the caller can collect results
        /// across several calls.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void FindElements(ref List<XmlElement> found, XmlNode node, string name, string attribute, string value)
		{
			if(node.NodeType == XmlNodeType.Element && node.Name == name && ((XmlElement)node).HasAttribute(attribute) && ((XmlElement)node).GetAttribute(attribute) == value)
			    found.Add((XmlElement)node);
			if(node.HasChildNodes) {
				foreach(XmlNode el in node.ChildNodes) {
					if(el.NodeType == XmlNodeType.Element)
						FindElements(ref found, (XmlElement)el, name, attribute, value);  //递归查找子节点
				}
			}
		}

        /// <summary>
        /// First looks for a p:childTnLst anywhere in the document that has a direct child element
        /// with nodeType="afterEffect", and returns that list. Otherwise it builds a fresh
        /// after-effect structure under the first animEffect in animationElement whose nodeType is
        /// image. That structure is a list holding a par with a cTn, an onClick condition list
        /// targeting an empty spTgt, and a second condition block. Returns null when neither
        /// exists.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private XmlElement FindOrCreateAfterEffectList()
		{
            // Lists come back in document order, so the first qualifying list wins even when it
            // lies outside animationElement.
            XmlNodeList ls=document.GetElementsByTagName("p:childTnLst");
            if(ls!=null && ls.Count > 0){
                foreach(XmlNode el in ls) {
                    foreach(XmlNode el2 in el.ChildNodes) {
                        if(el2.NodeType==XmlNodeType.Element && ((XmlElement)el2).HasAttribute("nodeType") && ((XmlElement)el2).GetAttribute("nodeType")=="afterEffect")
                            return(XmlElement)el;
                    }
                }
            }
            //没有搜索到
            List<XmlElement> lsLst=new List<XmlElement>();
            // Only the first image effect is used, and the new list becomes its last child.
            FindElements(ref lsLst,animationElement,"p:animEffect","nodeType","image");
            if(lsLst.Count > 0) {
                XmlElement fstAnimeffect=lsLst.ElementAt(0);
                XmlElement xe1=document.CreateElement("p","childTnLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                fstAnimeffect.AppendChild(xe1);
                XmlElement xe2=document.CreateElement("p","par",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe2.SetAttribute("times","clickEffect");
                xe2.SetAttribute("delay","indefinite");
                xe1.AppendChild(xe2);
                XmlElement xe3=document.CreateElement("p","cTn",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                // The new cTn takes the next counter value, so it cannot collide with existing
                // presetsubtypes.
                maxFrame++;
                xe3.SetAttribute("presetsubtype",maxFrame.ToString());
                xe3.SetAttribute("fill","hold");
                xe3.SetAttribute("nodeType","afterEffect");
                xe2.AppendChild(xe3);
                XmlElement xe4=document.CreateElement("p","stCondLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe2.AppendChild(xe4);
                XmlElement xe5=document.CreateElement("p","cond",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe5.SetAttribute("evt","onClick");
                xe5.SetAttribute("delay","0");
                xe4.AppendChild(xe5);
                XmlElement xe6=document.CreateElement("p","tgtEl",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe5.AppendChild(xe6);
                XmlElement xe7=document.CreateElement("p","spTgt",@"http://schemas.openxmlformats.org/presentationml/2006/main");//创建spTgt节点
                xe6.AppendChild(xe7);
                // Mirrors the stCondLst block above with a second container holding one cond with
                // delay 0 and an empty spTgt target. The container's element name and the cond's
                // evt value come from the string table.
                XmlElement xe8=document.CreateElement("p",sEtNPwvyKAOc71L5vH6.StringTable.GetString2(445542),@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe2.AppendChild(xe8);
                XmlElement xe9=document.CreateElement("p","cond",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe9.SetAttribute("evt",sEtNPwvyKAOc71L5vH6.StringTable.GetString2(445568));
                xe9.SetAttribute("delay","0");
                xe8.AppendChild(xe9);
                XmlElement xe10=document.CreateElement("p","tgtEl",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                xe9.AppendChild(xe10);
                XmlElement xe11=document.CreateElement("p","spTgt",@"http://schemas.openxmlformats.org/presentationml/2006/main");//创建spTgt节点
                xe10.AppendChild(xe11);
                // The par is returned rather than xe1, so callers look for the afterEffect cTn
                // among the returned element's children in both cases.
                return xe2;
            }
            // A null here makes GetLastAfterEffectNode return null and AppendNewAfterEffect return
            // S_FAILED.
            return null;
		}

        /// <summary>
        /// Returns the first direct p:childTnLst child of animationElement, appending an empty one
        /// when there is none. It returns null only when animationElement is null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private XmlElement GetOrCreateChildTimeList()
		{
            if(animationElement==null)
                return null;
            
            XmlElement ls=null;
            foreach(XmlNode el in animationElement.ChildNodes) {
                if(el.Name=="p:childTnLst") {
                    ls=(XmlElement)el;
                    break;
                }
            }
            if(ls==null) {
                ls=document.CreateElement("p","childTnLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                animationElement.AppendChild(ls);
            }
            return ls;

		}

        /// <summary>
        /// Calls FindOrCreateAfterEffectList, so it may build the after-effect structure as a side
        /// effect. Within the result, it returns the last child of the first non-empty p:childTnLst
        /// directly under an afterEffect element. It returns null when no such list has children,
        /// as with a freshly created structure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private XmlElement GetLastAfterEffectNode()
		{
            XmlElement xml=FindOrCreateAfterEffectList();
            if(xml==null)
                return null;
            foreach(XmlNode el in xml.ChildNodes) {
                if(el.NodeType==XmlNodeType.Element && ((XmlElement)el).HasAttribute("nodeType") && ((XmlElement)el).GetAttribute("nodeType")=="afterEffect") {
                    foreach(XmlNode el2 in el.ChildNodes) {
                        if(el2.Name=="p:childTnLst" && el2.HasChildNodes) {
                            return (XmlElement)el2.LastChild;
                        }
                    }
                }
            }
            return null;
		}

        /// <summary>
        /// Goes one level below GetLastAfterEffectNode. In that last step, it takes the first
        /// animEffect child that has a non-empty p:childTnLst and returns that list's last child,
        /// or null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private XmlElement GetLastNestedEffectNode()
		{
            XmlElement xml=GetLastAfterEffectNode();
            if(xml==null)
                return null;
            foreach(XmlNode el in xml.ChildNodes) {
                if(el.Name=="p:animEffect") {
                    foreach(XmlNode el2 in el.ChildNodes) {
                        if(el2.Name=="p:childTnLst" && el2.HasChildNodes) {
                            return (XmlElement)el2.LastChild;
                        }
                    }
                }
            }
            return null;
		}

        /// <summary>
        /// For each afterEffect child of the list, ensures a p:childTnLst exists. Under it, it
        /// nests a timed container with delay "hold", then a list, then a container with delay "0",
        /// then another list, and imports a copy of source into the innermost list. With several
        /// afterEffect children, source is copied once into each. It returns S_OK even when none
        /// was found.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private HRESULT AppendNewAfterEffect(XmlNode source, int groupId, int shapeId)
		{
            XmlElement xml=FindOrCreateAfterEffectList();
            if(xml==null)
                return HRESULT.S_FAILED;
            foreach(XmlNode el in xml.ChildNodes) {
                if(el.NodeType==XmlNodeType.Element && ((XmlElement)el).HasAttribute("nodeType") && ((XmlElement)el).GetAttribute("nodeType")=="afterEffect") {
                    XmlNode xml2=null;
                    foreach(XmlNode el2 in el.ChildNodes) {
                        if(el2.Name=="p:childTnLst") {
                            xml2=el2;
                            break;
                        }
                    }
                    if(xml2==null) {
                        xml2=document.CreateElement("p","childTnLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                        el.AppendChild(xml2);//cTn->childTnLst
                    }
                    // The string "hold" is passed as the cond's delay value, and the returned cTn
                    // is the parent for the next list.
                    XmlElement xml3=CreateTimedContainer((XmlElement)xml2,"hold");//cTn
                    XmlElement xml4=document.CreateElement("p","childTnLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                    xml3.AppendChild(xml4);
                    XmlElement xml5=CreateTimedContainer(xml4,"0"); //cTn
                    XmlElement xml6=document.CreateElement("p","childTnLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                    xml5.AppendChild(xml6);

                    ImportEffect(xml6,source,groupId,shapeId);
                }
            }
            return HRESULT.S_OK;
		}

        /// <summary>
        /// Adds source as a new step after the last after-effect step. For each animEffect child of
        /// that step and each of its p:childTnLst lists, it adds one timed container with delay 0
        /// and imports the copy into the container's new list. When there is no last step, it
        /// starts a new chain through AppendNewAfterEffect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        //拷贝节点，插入当前节点，将节点属性按指定规则重新计算
		private HRESULT AppendToLastAfterEffect(XmlNode source, int groupId, int shapeId)
		{
            XmlElement xml=GetLastAfterEffectNode();
            if(xml==null)
                return AppendNewAfterEffect(source,groupId,shapeId);
            foreach(XmlNode el in xml.ChildNodes) {
                if(el.Name=="p:animEffect") {
                    foreach(XmlNode el2 in el.ChildNodes) {
                        if(el2.Name=="p:childTnLst") {
                            XmlElement xml2=CreateTimedContainer((XmlElement)el2,"0");
                            XmlElement xml3=document.CreateElement("p","childTnLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
                            xml2.AppendChild(xml3);

                            ImportEffect(xml3,source,groupId,shapeId);
                        }
                    }
                }
            }
            return HRESULT.S_OK;
		}

        /// <summary>
        /// Unlike AppendToLastAfterEffect, it creates no timed container. The copy goes straight
        /// into each existing p:childTnLst of the animEffect children of the last nested step, so
        /// it joins that step. It falls back to AppendNewAfterEffect when there is no nested step.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private HRESULT AppendToLastNestedEffect(XmlNode source, int groupId, int shapeId)
		{
            XmlElement xml=GetLastNestedEffectNode();
            if(xml==null)
                return AppendNewAfterEffect(source,groupId,shapeId);
            foreach(XmlNode el in xml.ChildNodes) {
                if(el.Name=="p:animEffect") {
                    foreach(XmlNode el2 in el.ChildNodes) {
                        if(el2.Name=="p:childTnLst") {
                            ImportEffect(el2,source,groupId,shapeId);
                        }
                    }
                }
            }
            return HRESULT.S_OK;

		}

        /// <summary>
        /// Copies a stored build entry into animationElement's child list, then resets spid to the
        /// mapped StartFrame and grpId to one past that shape's highest group. A matching
        /// groupLinks entry overrides grpId with its LinkIndex. For example, shapeId 1 maps to 8,
        /// and a maximum grpId of 2 for "8" gives 3, unless a link supplies 4. shapeId must be a
        /// key of spidMap.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private HRESULT AppendToChildTimeList(XmlNode source, int groupId, int shapeId)
		{
            GroupShapeMatcher matcher=new GroupShapeMatcher();
            matcher.groupID=groupId;
            matcher.shapeId=shapeId;
            XmlNode newNode=GetOrCreateChildTimeList();
            // When this list is sequenceElement, the copy is appended before GetMaxGroupId runs
            // and still holds its old ids. It therefore counts toward the maximum only if its old
            // spid text already equals the mapped value.
            XmlNode newchild=newNode.AppendChild(document.ImportNode(source,true));
            int spId=spidMap[matcher.shapeId];
            int grpId=GetMaxGroupId(spId.ToString())+1;
            // FindIndex and Find use equivalent predicates, so Find returns the first link with
            // the same stored shape and group.
            if(groupLinks.FindIndex(matcher.MatchesGroupShape)!=-1)  
                grpId=groupLinks.Find(matcher.MatchesGroupShapeFallback).LinkIndex;
            SetAttributeRecursive((XmlElement)newchild,"spid",spId.ToString());
            SetAttributeRecursive((XmlElement)newchild,"grpId",grpId.ToString());
            return HRESULT.S_OK;
		}

        /// <summary>
        /// Applies the same spid and grpId remapping as AppendToChildTimeList, but into the given
        /// parent. It then renumbers the presetsubtype of every animEffect in the copy from
        /// maxFrame. GetMaxGroupId still reads sequenceElement, not parent.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void ImportEffect(XmlNode parent, XmlNode source, int groupId, int shapeId)
		{
            LinkShapeMatcher matcher=new LinkShapeMatcher();
            matcher.groupID=groupId;
            matcher.shapeId=shapeId;
            // ImportNode with deep true produces a copy owned by this document. AppendChild needs
            // that when source comes from the stored document.
            XmlNode cpyNode=parent.AppendChild(document.ImportNode(source,true));
            int spId=spidMap[matcher.shapeId];
            int grpId=GetMaxGroupId(spId.ToString())+1;
            if(groupLinks.FindIndex(matcher.MatchesLinkPair)!=-1) 
                grpId=groupLinks.Find(matcher.MatchesLinkPairFallback).LinkIndex; 
            SetAttributeRecursive((XmlElement)cpyNode,"spid",spId.ToString());
            SetAttributeRecursive((XmlElement)cpyNode,"grpId",grpId.ToString());
            RenumberPresetSubtypes((XmlElement)cpyNode);
		}
	

        /// <summary>
        /// Builds par &gt; cTn &gt; stCondLst &gt; cond with the given delay, appends the par to
        /// parent and returns the cTn so the caller can attach its child list. For example, with
        /// maxFrame 12 the cTn gets presetsubtype 13.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		private XmlElement CreateTimedContainer(XmlElement parent, string delay)
		{
            XmlElement xml=document.CreateElement("p","par",@"http://schemas.openxmlformats.org/presentationml/2006/main");
            XmlElement xml2=document.CreateElement("p","cTn",@"http://schemas.openxmlformats.org/presentationml/2006/main");
            maxFrame++;
            xml2.SetAttribute("presetsubtype",maxFrame.ToString());
            xml2.SetAttribute("dur","fade");
            XmlElement xml3=document.CreateElement("p","stCondLst",@"http://schemas.openxmlformats.org/presentationml/2006/main");
            XmlElement xml5=document.CreateElement("p","cond",@"http://schemas.openxmlformats.org/presentationml/2006/main");
            xml5.SetAttribute("delay",delay);
            xml3.AppendChild(xml5);
            xml2.AppendChild(xml3);
            xml.AppendChild(xml2);
            a_AppendContainer(parent, xml);

            return xml2;

		}

        /// <summary>
        /// Fails when the document has no animation cTn or no effects were collected. Otherwise it
        /// loads the stored document, finds its effect list, whose name comes from the string
        /// table, and its p:childTnLst, then empties every top-level child. For each relation it
        /// copies the matching effect's parent and the first matching build entry. It then
        /// renumbers ids and saves to the same path it loaded from.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public HRESULT ApplyRelationChanges(List<AnimationXmlReading.AnimationReader.FrameSpan> relations)
		{
            if(document==null || rootElement == null || animationElement==null)
                return HRESULT.S_FAILED;
            if(nodes.Count > 0) {
                // The same path is read here and overwritten by the Save at the end.
                string path=PowerPointTools2.PowerPointHelpers.GetInstance().ReadStoredPath();
                XmlDom.EncryptedXmlDocument storedDoc=new XmlDom.EncryptedXmlDocument();
                storedDoc.Load(path);
                if(storedDoc==null)
                    return HRESULT.S_FAILED;
                XmlElement storedRoot=storedDoc.DocumentElement;
                XmlNode effectList=null;
                XmlNode buildList=null;
                foreach(XmlNode child in storedRoot.ChildNodes) {
                    if(child.Name==sEtNPwvyKAOc71L5vH6.StringTable.GetString2(444994))
                        effectList=child;
                    else if(child.Name=="p:childTnLst")
                        buildList=child;
                    // Clears each top-level child of the template, including its attributes,
                    // before it is refilled. Effect and build lists are assumed to exist, because
                    // later appends do not check for null.
                    child.RemoveAll();
                }

                // A relation that matches no effect adds nothing to either list, because the build
                // copy below also requires node.
                foreach(AnimationXmlReading.AnimationReader.FrameSpan relation in relations) {
                    RelationMatcher matcher=new RelationMatcher();
                    matcher.ralationsIndex=relation;
                    // An effect matches when its FirstIndex equals StartFrame and its Order equals
                    // EndFrame - 1. For example, the span 3..5 matches the effect with FirstIndex
                    // 3 and Order 4.
                    AnimationXmlReading.AnimationReader.AnimationNode node=nodes.Find(matcher.MatchesEffect);
                    if(node!=null) {
                        XmlNode parent=node.element.ParentNode;
                        // The wrapper is created by storedDoc so it can be appended there. Its
                        // element name and the flag attribute's name come from the string table.
                        XmlElement wrapper=storedDoc.CreateElement("p",sEtNPwvyKAOc71L5vH6.StringTable.GetString2(445012),@"http://schemas.openxmlformats.org/presentationml/2006/main");
                        wrapper.SetAttribute("spid",matcher.ralationsIndex.StartFrame.ToString());
                        // bool.ToString writes "True" or "False", which Convert.ToBoolean parses
                        // back when wrappers are renumbered below.
                        wrapper.SetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(445146),matcher.ralationsIndex.Loop.ToString());
                        wrapper.SetAttribute("grpId",node.Repeat.ToString());
                        // The whole parent of the effect element is copied, so the wrapper's first
                        // child is that parent. RebuildEffectGroups reads it as el.FirstChild.
                        wrapper.AppendChild(storedDoc.ImportNode(parent,true));
                        effectList.AppendChild(wrapper);
                    }
                    // Only the first build entry with the relation's spid and the node's grpId is
                    // copied.
                    foreach(XmlElement build in sequenceElement.ChildNodes) {
                        // When node is null, this loop still runs but copies nothing.
                        if(node!=null && build.GetAttribute("spid")==matcher.ralationsIndex.StartFrame.ToString() && build.GetAttribute("grpId")==node.Repeat.ToString()) {
                            buildList.AppendChild(storedDoc.ImportNode(build,true));
                            break;
                        }
                    }
                }

                // Distinct ids are gathered in order of first appearance so that they can be
                // mapped to dense indexes. For example, spids 12, 12, 15 become 0, 0, 1.
                List<int> shapeIds=new List<int>();
                List<int> groupIds=new List<int>();
                // Convert.ToInt32 throws on an empty string, so every copied build entry needs
                // numeric spid and grpId attributes.
                foreach(XmlElement build in buildList.ChildNodes) {
                    IdPairMatcher pair=new IdPairMatcher();
                    pair.SourceShapeId=Convert.ToInt32(build.GetAttribute("spid"));
                    pair.SourceGroupId=Convert.ToInt32(build.GetAttribute("grpId"));
                    if(shapeIds.FindIndex(pair.MatchesShapeId)==-1)
                        shapeIds.Add(pair.SourceShapeId);
                    if(groupIds.FindIndex(pair.MatchesGroupId)==-1)
                        groupIds.Add(pair.SourceGroupId);
                }

                // Dictionary.Add cannot meet a duplicate key here, because each id list holds
                // distinct values.
                Dictionary<int,int> shapeIndex=new Dictionary<int,int>();
                Dictionary<int,int> groupIndex=new Dictionary<int,int>();
                int index=0;
                foreach(int id in shapeIds)
                    shapeIndex.Add(id,index++);
                index=0;
                foreach(int id in groupIds)
                    groupIndex.Add(id,index++);

                // Each wrapper's spid is a StartFrame. An id absent from the build entries is left
                // unchanged. For example, with shapeIds [12, 15], a wrapper with spid 15 and all
                // descendants that carry spid become 1.
                foreach(XmlElement effect in effectList.ChildNodes) {
                    int groupId=Convert.ToInt32(effect.GetAttribute("grpId"));
                    // A wrapper's grpId is renumbered only when its stored flag parses as true.
                    // spid is renumbered whenever it is known.
                    if(groupIndex.ContainsKey(groupId) && Convert.ToBoolean(effect.GetAttribute(sEtNPwvyKAOc71L5vH6.StringTable.GetString2(445146))))
                        SetAttributeRecursive(effect,"grpId",groupIndex[groupId].ToString());
                    int shapeId=Convert.ToInt32(effect.GetAttribute("spid"));
                    if(shapeIndex.ContainsKey(shapeId))
                        SetAttributeRecursive(effect,"spid",shapeIndex[shapeId].ToString());
                }

                // Every build id is present in the dictionaries, because they were built from this
                // same list.
                foreach(XmlElement build in buildList.ChildNodes) {
                    int groupId=Convert.ToInt32(build.GetAttribute("grpId"));
                    int shapeId=Convert.ToInt32(build.GetAttribute("spid"));
                    build.SetAttribute("grpId",groupIndex[groupId].ToString());
                    build.SetAttribute("spid",shapeIndex[shapeId].ToString());
                }

                // Writes the refilled template back to the path it came from, replacing the
                // previous contents.
                storedDoc.Save(path);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
		}

        /// <summary>
        /// Loads the stored document without clearing it and rebuilds spidMap, so the stored spid
        /// values act as positions into relations. It links build entries, then grafts each known
        /// effect wrapper into the after-effect chain chosen by its nodeType. Last, it re-adds
        /// build entries whose relation has Loop set. It returns S_OK once those passes finish.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public HRESULT RebuildEffectGroups(List<AnimationXmlReading.AnimationReader.FrameSpan> relations)
		{
        if(document==null || rootElement == null || animationElement==null)
            return HRESULT.S_FAILED;
        string path=PowerPointTools2.PowerPointHelpers.GetInstance().ReadStoredPath();
        XmlDom.EncryptedXmlDocument storedDoc=new XmlDom.EncryptedXmlDocument();
        storedDoc.Load(path);
        if(storedDoc==null)
            return HRESULT.S_FAILED;
        XmlElement storedRoot=storedDoc.DocumentElement;
        XmlNode effectList=null;
        XmlNode buildList=null;
        foreach(XmlNode child in storedRoot.ChildNodes) {
            if(child.Name==sEtNPwvyKAOc71L5vH6.StringTable.GetString2(444994))
                effectList=child;
            else if(child.Name=="p:childTnLst")
                buildList=child;
        }

        // Clearing first stops spidMap.Add from throwing on keys from an earlier call and stops
        // links from accumulating.
        spidMap.Clear();
        groupLinks.Clear();
        int spanIndex=0;
        foreach(AnimationXmlReading.AnimationReader.FrameSpan el in relations) {
            // Keys are consecutive positions, so they never repeat. For example, relations with
            // StartFrame 8 and 3 give {0: 8, 1: 3}.
            spidMap.Add(spanIndex++,el.StartFrame);
        }
        foreach(XmlElement el in buildList.ChildNodes) {
            int groupId=Convert.ToInt32(el.GetAttribute("grpId"));
            int shapeId=Convert.ToInt32(el.GetAttribute("spid"));
            if(spidMap.ContainsKey(shapeId)) {
                // The link index sits above the shape's existing groups and is offset by the
                // stored group. For example, a maximum of 2 with stored group 1 gives 2 + 1 + 1 =
                // 4.
                int linkIndex=GetMaxGroupId(spidMap[shapeId].ToString())+1+groupId;
                groupLinks.Add(new ShapeGroupLink(shapeId,groupId,spidMap[shapeId],linkIndex));
            }
        }

        // Wrappers whose spid is not a key of spidMap are skipped. The others are dispatched by
        // the nodeType found inside the copied parent.
        foreach(XmlElement el in effectList.ChildNodes) {
			int shapeId=Convert.ToInt32(el.GetAttribute("spid"));
			int groupId=Convert.ToInt32(el.GetAttribute("grpId"));
			if(spidMap.ContainsKey(shapeId)) {
				// The first child of the wrapper is the copied parent, and its first child carries
				// nodeType. onBegin starts a new chain, onEnd joins the last nested step, and
				// onClick joins the last after-effect step.
				XmlElement xml=(XmlElement)el.FirstChild.FirstChild;
				string str=xml.GetAttribute("nodeType");
                // GetAttribute returns an empty string for a missing attribute, so other node
                // types are skipped.
                if(str != null) {
					if(!(str == "onBegin")) {
						if(str=="onEnd"){
                            AppendToLastNestedEffect((XmlElement)el.FirstChild,groupId,shapeId);
						}
						else if(str=="onClick") {
                            AppendToLastAfterEffect((XmlElement)el.FirstChild,groupId,shapeId);
						}
					}
					else {
                        AppendNewAfterEffect((XmlElement)el.FirstChild,groupId,shapeId);
					}
				}
			}
        }

        // Build entries are added only for relations whose Loop flag is set.
        foreach(XmlElement el in buildList.ChildNodes) {
            // ShapeMatcher compares a relation's StartFrame with spidMap[shapeId]. The containment
            // check just below ensures that key exists before either predicate runs.
            ShapeMatcher matcher=new ShapeMatcher();
            matcher.owner=this;
            int groupId=Convert.ToInt32(el.GetAttribute("grpId"));
			matcher.shapeId=Convert.ToInt32(el.GetAttribute("spid"));
			if(spidMap.ContainsKey(matcher.shapeId)) {
                if(relations.FindIndex(matcher.MatchesShape) != -1) {
					// Find returns the first relation with that StartFrame. Only its Loop flag
					// decides, even if a later relation with the same StartFrame differs.
					if(relations.Find(matcher.MatchesShapeFallback).Loop) {
                        AppendToChildTimeList(el,groupId,matcher.shapeId);
					}
                }
			}
        }

        return HRESULT.S_OK;
		}

        /// <summary>
        /// Writes the current document to path, replacing any existing file, and returns S_OK
        /// whenever Save returns normally.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public HRESULT SaveToFile(string path)
		{
            document.Save(path);
            return HRESULT.S_OK;
		}

        /// <summary>
        /// Writes at the stream's current position, then rewinds to 0 so the caller can read the
        /// XML from the start. The ref parameter is never reassigned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public HRESULT SaveToStream(ref MemoryStream stream)
		{
            document.Save((Stream)stream);
            stream.Flush();
            stream.Seek(0L, System.IO.SeekOrigin.Begin);
            return HRESULT.S_OK;
		}

        /// <summary>
        /// Appends container as the last child of parent. Within this code, only
        /// CreateTimedContainer calls it.
        /// </summary>
        private static void a_AppendContainer(XmlElement parent, XmlElement container)
        {
            parent.AppendChild(container); //childTnLst
        }

		/// <summary>
		/// ShapeId and GroupId are the stored build entry's spid and grpId. MappedShapeId is the
		/// relation's StartFrame, and LinkIndex is the grpId given to imported copies of that pair.
		/// </summary>
		internal class ShapeGroupLink
		{
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public ShapeGroupLink(int shapeId, int groupId, int mappedShapeId, int linkIndex)
			{
				Bootstrap.StartupHelper.EnsureInitialized();
				this.ShapeId = shapeId;
				this.GroupId = groupId;
				this.MappedShapeId = mappedShapeId;
				this.LinkIndex = linkIndex;
			}

			public int ShapeId;

			public int GroupId;

			public int MappedShapeId;

			public int LinkIndex;
		}

        /// <summary>
        /// Predicate holder for nodes.Find in ApplyRelationChanges. ralationsIndex must be set to
        /// the current relation before the search.
        /// </summary>
        private sealed class RelationMatcher
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public RelationMatcher()
            {
                Bootstrap.StartupHelper.EnsureInitialized();
            }

            public AnimationXmlReading.AnimationReader.FrameSpan ralationsIndex;

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public bool MatchesEffect(AnimationXmlReading.AnimationReader.AnimationNode effect)
            {
                return effect.FirstIndex == ralationsIndex.StartFrame && effect.Order == ralationsIndex.EndFrame - 1;
            }
        }

		/// <summary>
		/// Holds one build entry's ids so that FindIndex can test whether that spid or grpId is
		/// already in the distinct-id lists.
		/// </summary>
		private sealed class IdPairMatcher
		{
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public IdPairMatcher()
			{
				Bootstrap.StartupHelper.EnsureInitialized();
			}

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public bool MatchesShapeId(int inds)
			{
				return inds == this.SourceShapeId;
			}

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public bool MatchesGroupId(int inds)
			{
				return inds == this.SourceGroupId;
			}

			public int SourceShapeId;

			public int SourceGroupId;
		}

		/// <summary>
		/// owner gives the predicates access to the editor's spidMap. Both predicates run the same
		/// StartFrame test; one is passed to FindIndex and the other to Find.
		/// </summary>
		private sealed class ShapeMatcher
		{
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public ShapeMatcher()
			{
				Bootstrap.StartupHelper.EnsureInitialized();
			}

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public bool MatchesShape(AnimationXmlReading.AnimationReader.FrameSpan info)
			{
				return info.StartFrame == this.owner.spidMap[this.shapeId];
			}

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public bool MatchesShapeFallback(AnimationXmlReading.AnimationReader.FrameSpan info)
			{
				return info.StartFrame == this.owner.spidMap[this.shapeId];
			}

			public int shapeId;

			public AnimationXmlEditor owner;
		}

		/// <summary>
		/// Matches a link with the same stored ShapeId and GroupId. AppendToChildTimeList uses it
		/// to pick a precomputed LinkIndex.
		/// </summary>
		private sealed class GroupShapeMatcher
		{
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public GroupShapeMatcher()
			{
				Bootstrap.StartupHelper.EnsureInitialized();
			}

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public bool MatchesGroupShape(ShapeGroupLink pair)
			{
				return pair.ShapeId == this.shapeId && pair.GroupId == this.groupID;
			}

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			public bool MatchesGroupShapeFallback(ShapeGroupLink pair)
			{
				return pair.ShapeId == this.shapeId && pair.GroupId == this.groupID;
			}

			public int groupID;

			public int shapeId;
		}

        /// <summary>
        /// Runs the same pair test as GroupShapeMatcher. ImportEffect uses it to pick a link's
        /// LinkIndex for copied effects.
        /// </summary>
        private sealed class LinkShapeMatcher
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public LinkShapeMatcher()
            {
                Bootstrap.StartupHelper.EnsureInitialized();
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public bool MatchesLinkPair(ShapeGroupLink pair)
            {
                return pair.ShapeId == this.shapeId && pair.GroupId == this.groupID;
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public bool MatchesLinkPairFallback(ShapeGroupLink pair)
            {
                return pair.ShapeId == this.shapeId && pair.GroupId == this.groupID;
            }

            public int groupID;

            public int shapeId;
        }
	}
}
