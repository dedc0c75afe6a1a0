/*
 * Loads an XML timing document from a stream, finds the first root child element named "Kaki
 * Animation", and records, in document order, each p:cTn element beneath it that carries both
 * grpId and presetClass as an effect in the inherited nodes list. The public setters and getters
 * pick effects by matching each FrameSpan's StartFrame against a node's FirstIndex, optionally
 * narrowed to one position in nodes. They then read or rewrite attributes and child elements of
 * that node's element in place. Some setters build new prefixed p elements and append them under
 * existing children. Every public call depends on the constructor having found the animation
 * element, and edits stay in memory until SaveToFile or SaveToStream writes the document out.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace TimingXml
{
    /// <summary>
    /// Builds on the reader base class, whose fields document, rootElement, animationElement,
    /// sequenceElement, nodes and maxFrame are filled and used here. Each public method checks
    /// those fields before doing any work, so the constructor must succeed first.
    /// </summary>
    class TimingXmlEditor : AnimationXmlReading.AnimationReader
    {
        private Dictionary<int, int> relationEffects = new Dictionary<int, int>();

        private List<EffectRange> effectRanges = new List<EffectRange>();

        /// <summary>
        /// EffectRange
        /// </summary>
        internal class EffectRange
        {
            /// <summary>
            /// StartValue
            /// </summary>
            public int StartValue;

            /// <summary>
            /// EndValue
            /// </summary>
            public int EndValue;

            /// <summary>
            /// MiddleValue
            /// </summary>
            public int MiddleValue;

            /// <summary>
            /// Offset
            /// </summary>
            public int Offset;

            /// <summary>
            /// EffectRange
            /// </summary>
            /// <param name="start">int</param>
            /// <param name="end">int</param>
            /// <param name="middle">int</param>
            /// <param name="offset">int</param>
            public EffectRange(int start, int end, int middle, int offset)
            {
                // Stores the four values exactly as passed, with no range check, so a start above
                // the end or a middle outside the range is kept as given.
                StartValue = start;
                EndValue = end;
                MiddleValue = middle;
                Offset = offset;
            }
        }

        /// <summary>
        /// TimingXmlEditor
        /// </summary>
        /// <param name="stream">Stream</param>
        public TimingXmlEditor(Stream stream)
        {
            // The stream is kept on the base field before loading, and Load reads the XML from the
            // stream's current position.
            sourceStream = stream;
            document = new XmlDocument();
            // With a null XmlResolver, Load does not fetch external DTDs or entities that the XML
            // refers to, so parsing reads only the given stream.
            document.XmlResolver = null;
            // Malformed XML makes Load throw, and the exception leaves the constructor, so no
            // editor is created.
            document.Load(stream);
            if ((document != null))
            {
                rootElement = document.DocumentElement;
                // Only direct children of the root are searched. If none has the expected name,
                // animationElement is not assigned here, and the public methods then return
                // failure or an empty result because of their null checks.
                foreach (XmlNode childNode in rootElement.ChildNodes)
                {
                    if ((childNode.NodeType == XmlNodeType.Element))
                    {
                        XmlElement childElement = ((XmlNode)childNode) as XmlElement;
                        // Name is the full qualified name, prefix included, so the comparison is
                        // exact and case sensitive.
                        if ((childElement.Name == "Kaki Animation"))
                        {
                            animationElement = childElement;
                            // sequenceElement takes the first child named "Parameter", compared
                            // by its full name. If there is none, it keeps its previous value.
                            foreach (XmlNode animationChild in animationElement.ChildNodes)
                            {
                                if ((animationChild.Name == "Parameter"))
                                {
                                    sequenceElement = (XmlElement)animationChild;
                                    break;
                                }
                            }

                            // nodes is emptied before collecting, so positions in it start at 0
                            // and refer only to effects under this animation element.
                            nodes.Clear();
                            // The depth-first walk fills nodes in document order. The position
                            // each effect gets here is the index the public methods compare
                            // against their effets or effectIndex argument.
                            CollectEffects(animationElement);
                            // Stops at the first matching element, so any later sibling with the
                            // same name is ignored.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ReplaceAttribute
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="attributeName">string</param>
        /// <param name="attributeValue">string</param>
        private void ReplaceAttribute(XmlElement element, string attributeName, string attributeValue)
        {
            // The attribute is set only where it already exists, so elements without it stay
            // unchanged. Recursion then visits every descendant element, so each existing
            // occurrence in the subtree gets the same value. Example: replacing spid with "7" on
            // an element whose two nested targets both have spid "3" leaves both at "7".
            if (element.HasAttribute(attributeName))
                element.SetAttribute(attributeName, attributeValue);
            if (element.HasChildNodes)
            {
                foreach (XmlNode childNode in element.ChildNodes)
                {
                    // Text, comment and whitespace children are skipped. Only elements carry
                    // attributes, and the cast below depends on this check.
                    if (childNode.NodeType == XmlNodeType.Element)
                        ReplaceAttribute((XmlElement)childNode, attributeName, attributeValue);
                }
            }
        }

        /// <summary>
        /// FindAttributeValue
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="elementName">string</param>
        /// <param name="attributeName">string</param>
        /// <param name="attributeValue">string</param>
        private void FindAttributeValue(XmlElement element, string elementName, string attributeName, ref string attributeValue)
        {
            // This is a preorder search: the element itself is tested before its children, and the
            // first match in document order wins. Names compare with their prefix, so "p:val" does
            // not match "a:val". When nothing matches, attributeValue keeps the value the caller
            // passed in, which is an empty string at every call in this class.
            if (element.Name == elementName && element.HasAttribute(attributeName))
            {
                attributeValue = element.GetAttribute(attributeName);
                return;
            }

            if (element.HasChildNodes)
            {
                foreach (XmlNode childNode in element.ChildNodes)
                {
                    if (childNode.NodeType == XmlNodeType.Element)
                    {
                        FindAttributeValue((XmlElement)childNode, elementName, attributeName, ref attributeValue);
                        // The loop stops after the first child subtree that produced a non-empty
                        // value. A match whose attribute exists but is empty leaves the string
                        // empty, so the search goes on into later siblings and may take a later
                        // match instead.
                        if (attributeValue != "")
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// HasChildNamed
        /// </summary>
        /// <param name="parent">XmlNode</param>
        /// <param name="childName">string</param>
        /// <returns>bool</returns>
        private bool HasChildNamed(XmlNode parent, string childName)
        {
            // Only direct children are checked, of any node type, by full prefixed name. A node
            // without children gives false.
            if (parent.HasChildNodes)
            {
                foreach (XmlNode childNode in parent.ChildNodes)
                {
                    if (childNode.Name == childName)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// CreatePresentationElement
        /// </summary>
        /// <param name="localName">string</param>
        /// <returns>XmlElement</returns>
        private XmlElement CreatePresentationElement(string localName)
        {
            // Each element made here gets prefix p and the PresentationML main namespace, so its
            // Name reads "p:" plus localName, for example "p:cTn". Those are the prefixed names
            // the lookups in this class compare against. The element is not attached to the tree
            // until a caller appends it.
            return document.CreateElement("p",
                                             localName,
                                             "http://schemas.openxmlformats.org/presentationml/2006/main");
        }

        /// <summary>
        /// SetEffectProperty
        /// </summary>
        /// <param name="ralations">List<FrameSpan></param>
        /// <param name="type">AnimationProperty</param>
        /// <param name="obj">object</param>
        /// <param name="effets">int</param>
        /// <returns>HRESULT</returns>
        public SyvoMex.HRESULT SetEffectProperty(List<FrameSpan> ralations, Animation2.AnimationCopier.AnimationProperty type, object obj, int effets = -1)
        {
            // Fails without touching the document when the constructor did not find the animation
            // element.
            if (document == null || rootElement == null || animationElement == null)
                return SyvoMex.HRESULT.S_FAILED;

            // TargetShape is filled only for AnimTargetShape. In that case obj must be a
            // Dictionary<string,string> keyed by the decimal text of a span's StartFrame, or the
            // cast throws. For every other type the dictionary stays empty and unused.
            Dictionary<string, string> TargetShape = new Dictionary<string, string>();
            if (type == Animation2.AnimationCopier.AnimationProperty.AnimTargetShape)
                TargetShape = (Dictionary<string, string>)obj;

            // These are the property types that build new time nodes stamped with maxFrame. The
            // whole document is scanned first, before any of them is built.
            if ((((type == Animation2.AnimationCopier.AnimationProperty.AnimXShare
                || (type == Animation2.AnimationCopier.AnimationProperty.AnimYShare)))
                || ((type == Animation2.AnimationCopier.AnimationProperty.AnimXShare1)))
                || ((type == Animation2.AnimationCopier.AnimationProperty.AnimYShare2
                || (type == Animation2.AnimationCopier.AnimationProperty.AnimH)))
                || ((type == Animation2.AnimationCopier.AnimationProperty.AnimS
                || (type == Animation2.AnimationCopier.AnimationProperty.AnimL))))
            {
                ScanMaxFrame(document.DocumentElement);
            }

            // With no collected effects the method reports failure, even for an empty relations
            // list. With effects present but no span matching, it returns S_OK without changing
            // anything.
            if (nodes.Count > 0)
            {
                foreach (FrameSpan relation in ralations)
                {
                    // Selects each collected effect whose FirstIndex equals the span's StartFrame.
                    // Several effects can share one start, and each of them is handled in turn.
                    List<AnimationNode> matches = nodes.FindAll(effect => ((effect.FirstIndex == relation.StartFrame)));
                    for (int i = 0; i < matches.Count; i++)
                    {
                        AnimationNode node = matches[i];
                        // IndexOf gives the effect's position in nodes, which is what effets is
                        // compared with, and -1 selects every match. Example: with effets 2 and
                        // matches at positions 1 and 2, only the node at position 2 is changed.
                        int nodeIndex = nodes.IndexOf(node);
                        if ((((effets != -1) && (nodeIndex == effets)))
                            || ((effets == -1)))
                        {
                            if ((node != null))
                            {
                                switch (type)
                                {
                                    case Animation2.AnimationCopier.AnimationProperty.AnimClassType:
                                        // obj must be a boxed EffectTypeClassType, otherwise the
                                        // cast throws. This method has no catch, so the exception
                                        // reaches the caller after any earlier effects have
                                        // already been changed.
                                        SyvoMex.EffectTypeClassType classType = (SyvoMex.EffectTypeClassType)obj;
                                        string presetClass = "";
                                        // Enter is written as "ppt_x", Emphasize as "ppt_y", Exit
                                        // as "exit" and Path as "path". GetEffectProperty and
                                        // GetEffectProperties map these same strings back. Any
                                        // other class type leaves presetClass as it was.
                                        if ((classType == SyvoMex.EffectTypeClassType.anim_Enter))
                                        {
                                            presetClass = "ppt_x";
                                        }
                                        else if ((classType == SyvoMex.EffectTypeClassType.anim_Emphasize))
                                        {
                                            presetClass = "ppt_y";
                                        }
                                        else if ((classType == SyvoMex.EffectTypeClassType.anim_Exit))
                                        {
                                            presetClass = "exit";
                                        }
                                        else if ((classType == SyvoMex.EffectTypeClassType.anim_Path))
                                        {
                                            presetClass = "path";
                                        }

                                        if ((presetClass != ""))
                                        {
                                            node.element.SetAttribute("presetClass", presetClass);
                                        }
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount:
                                        // obj must be a boxed float. -1 and -2 mean indefinite
                                        // repetition, and any positive value is stored times 1000.
                                        // Zero and other negative values write nothing. Example:
                                        // 2.5 becomes 2500, and its text is produced by float
                                        // formatting in the current culture, so a product with a
                                        // fraction keeps that fraction in the attribute.
                                        float repeatCount = ((float)obj);
                                        if ((repeatCount == (float)(-1)))
                                            node.element.SetAttribute("repeatCount", "indefinite");
                                        else if ((repeatCount == (float)(-2)))
                                        {
                                            // Besides "indefinite", -2 appends a p:stCondLst
                                            // holding a p:cond with evt onNext and delay 0 whose
                                            // target is the slide. GetEffectProperties looks for
                                            // that onNext condition to report -2 again. Each call
                                            // with -2 appends another such list.
                                            node.element.SetAttribute("repeatCount", "indefinite");
                                            XmlElement conditionList = CreatePresentationElement("stCondLst");
                                            XmlElement condition = CreatePresentationElement("cond");
                                            condition.SetAttribute("evt", "onNext");
                                            condition.SetAttribute("delay", "0");
                                            XmlElement targetElement = CreatePresentationElement("tgtEl");
                                            XmlElement slideTarget = CreatePresentationElement("sldTgt");
                                            targetElement.AppendChild((XmlNode)slideTarget);
                                            condition.AppendChild((XmlNode)targetElement);
                                            conditionList.AppendChild((XmlNode)condition);
                                            node.element.AppendChild((XmlNode)conditionList);
                                        }
                                        else if (repeatCount > 0)
                                            node.element.SetAttribute("repeatCount", ((float)(repeatCount * 1000)).ToString());
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur:
                                        // Only the first p:cBhvr child is examined, and only the
                                        // first p:cTn inside it. If either is missing, the
                                        // duration is not written.
                                        foreach (XmlNode behaviorNode in node.element.ChildNodes)
                                        {
                                            if ((((behaviorNode.NodeType == XmlNodeType.Element)
                                                && (behaviorNode.Name == "p:cBhvr"))))
                                            {
                                                foreach (XmlNode timeNode in behaviorNode.ChildNodes)
                                                {
                                                    if ((timeNode.Name == "p:cTn"))
                                                    {
                                                        // obj is taken as seconds and stored as whole
                                                        // milliseconds. Convert.ToInt32 rounds the float to
                                                        // the nearest integer, with halves going to the even
                                                        // neighbour. Example: 1.5 becomes dur "1500".
                                                        int duration = Convert.ToInt32((Convert.ToSingle(obj) * 1000));
                                                        ((XmlElement)timeNode).SetAttribute("dur", duration.ToString());
                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimTargetShape:
                                        // The replacement shape id is looked up by the span's
                                        // StartFrame as decimal text, and spans without an entry
                                        // are skipped. ReplaceAttribute then rewrites spid on the
                                        // effect element and on every descendant that already has
                                        // one.
                                        if ((TargetShape.ContainsKey(relation.StartFrame.ToString())))
                                            ReplaceAttribute(node.element, "spid", TargetShape[relation.StartFrame.ToString()]);
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimXShare:
                                    case Animation2.AnimationCopier.AnimationProperty.AnimYShare:
                                    case Animation2.AnimationCopier.AnimationProperty.AnimXShare1:
                                    case Animation2.AnimationCopier.AnimationProperty.AnimYShare2:

                                        // Only the first p:set child is used. The new par is
                                        // appended after that child's existing children, and an
                                        // effect without a p:set is left unchanged.
                                        foreach (XmlNode setNode in node.element.ChildNodes)
                                        {
                                            if ((setNode.Name == "p:set"))
                                            {
                                                // All three lookups below search only the subtree of
                                                // the last child of p:set, and that child is
                                                // expected to be an element.
                                                XmlElement lastChild = (XmlElement)setNode.LastChild;
                                                string timeNodeId = "";
                                                string shapeId = "";
                                                string startDelay = "";

                                                // Each lookup stays empty when nothing matches. The
                                                // val of the first p:val becomes the new time node's
                                                // val, the first p:spTgt spid becomes the new
                                                // target, and the x of the first a:off becomes a
                                                // start delay.
                                                FindAttributeValue(lastChild, "p:val", "val", ref timeNodeId);
                                                FindAttributeValue(lastChild, "p:spTgt", "spid", ref shapeId);
                                                FindAttributeValue(lastChild, "a:off", "x", ref startDelay);

                                                XmlElement animNode = CreatePresentationElement("par");
                                                animNode.SetAttribute("interruptBhvr", "0");
                                                if ((((type == Animation2.AnimationCopier.AnimationProperty.AnimXShare) || (type == Animation2.AnimationCopier.AnimationProperty.AnimYShare))))
                                                {
                                                    animNode.SetAttribute("presetSubtype", "269");
                                                }
                                                else
                                                {
                                                    animNode.SetAttribute("presetSubtype", "526");
                                                }
                                                animNode.SetAttribute("fill", "hold");
                                                animNode.SetAttribute("nodeType", "clickEffect");
                                                XmlElement behavior = CreatePresentationElement("cBhvr");
                                                XmlElement timeNode = CreatePresentationElement("cTn");
                                                // The id is taken from maxFrame and is not incremented
                                                // here. Every node added in one call gets the same
                                                // id.
                                                timeNode.SetAttribute("id", maxFrame.ToString());
                                                timeNode.SetAttribute("val", timeNodeId);
                                                timeNode.SetAttribute("dur", "indefinite");
                                                timeNode.SetAttribute("fill", "hold");
                                                // A start condition list is added only when an a:off
                                                // x value was found. Otherwise the new time node has
                                                // no p:stCondLst.
                                                if ((startDelay != ""))
                                                {
                                                    XmlElement startConditions = CreatePresentationElement("stCondLst");
                                                    XmlElement startCondition = CreatePresentationElement("cond");
                                                    startCondition.SetAttribute("delay", startDelay);
                                                    startConditions.AppendChild((XmlNode)startCondition);
                                                    timeNode.AppendChild((XmlNode)startConditions);
                                                }
                                                behavior.AppendChild((XmlNode)timeNode);
                                                XmlElement targetElement = CreatePresentationElement("tgtEl");
                                                XmlElement shapeTarget = CreatePresentationElement("spTgt");
                                                shapeTarget.SetAttribute("spid", shapeId);
                                                targetElement.AppendChild((XmlNode)shapeTarget);
                                                behavior.AppendChild((XmlNode)targetElement);
                                                XmlElement attributeNames = CreatePresentationElement("attrNameLst");
                                                XmlElement attributeName = CreatePresentationElement("attrName");
                                                // XShare and XShare1 animate "ppt_x", while YShare
                                                // and YShare2 animate "ppt_y".
                                                attributeName.InnerText = ((type == Animation2.AnimationCopier.AnimationProperty.AnimXShare) || (type == Animation2.AnimationCopier.AnimationProperty.AnimXShare1)) ? "ppt_x" : "ppt_y";
                                                attributeNames.AppendChild((XmlNode)attributeName);
                                                behavior.AppendChild((XmlNode)attributeNames);
                                                animNode.AppendChild((XmlNode)behavior);
                                                // The p:to list gets two p:strVal entries, each
                                                // wrapping a p:dur that holds another p:strVal. The
                                                // first entry has delay 0 and inner dur 0. The
                                                // second has delay 30000 and an inner dur chosen by
                                                // type just below. Both outer entries have an empty
                                                // val.
                                                XmlElement valueList = CreatePresentationElement("to");
                                                XmlElement firstValue = CreatePresentationElement("strVal");
                                                firstValue.SetAttribute("delay", "0");
                                                firstValue.SetAttribute("val", "");
                                                XmlElement firstValueHolder = CreatePresentationElement("dur");
                                                XmlElement firstValueString = CreatePresentationElement("strVal");
                                                firstValueString.SetAttribute("dur", "0");
                                                firstValueHolder.AppendChild((XmlNode)firstValueString);
                                                firstValue.AppendChild((XmlNode)firstValueHolder);
                                                valueList.AppendChild((XmlNode)firstValue);
                                                XmlElement lastValue = CreatePresentationElement("strVal");
                                                lastValue.SetAttribute("delay", "30000");
                                                lastValue.SetAttribute("val", "");
                                                XmlElement lastValueHolder = CreatePresentationElement("dur");
                                                XmlElement lastValueString = CreatePresentationElement("strVal");
                                                string endValue;
                                                // Of the four shared types, only YShare2 falls to
                                                // the default branch.
                                                switch (type)
                                                {
                                                    case Animation2.AnimationCopier.AnimationProperty.AnimXShare1:
                                                        endValue = "1";
                                                        break;
                                                    case Animation2.AnimationCopier.AnimationProperty.AnimXShare:
                                                        endValue = "269";
                                                        break;
                                                    case Animation2.AnimationCopier.AnimationProperty.AnimYShare:
                                                        endValue = "526";
                                                        break;
                                                    default:
                                                        endValue = "-1";
                                                        break;
                                                }
                                                lastValueString.SetAttribute("dur", endValue);
                                                lastValueHolder.AppendChild((XmlNode)lastValueString);
                                                lastValue.AppendChild((XmlNode)lastValueHolder);
                                                valueList.AppendChild((XmlNode)lastValue);
                                                animNode.AppendChild((XmlNode)valueList);
                                                // The finished par is attached only here, so an
                                                // exception while building it leaves this effect's
                                                // p:set unchanged, though effects handled before it
                                                // keep their edits.
                                                setNode.AppendChild((XmlNode)animNode);
                                                break;
                                            }
                                        }
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimH:
                                    case Animation2.AnimationCopier.AnimationProperty.AnimS:
                                    case Animation2.AnimationCopier.AnimationProperty.AnimL:
                                        // Selection works as in the shared case above: only the
                                        // first p:set, lookups inside its last child's subtree,
                                        // and the new element appended after the existing
                                        // children.
                                        foreach (XmlNode setNode in node.element.ChildNodes)
                                        {
                                            if ((setNode.Name == "p:set"))
                                            {
                                                XmlElement lastChild = (XmlElement)setNode.LastChild;
                                                string timeNodeId = "";
                                                string startDelay = "";
                                                string shapeId = "";

                                                FindAttributeValue(lastChild, "p:val", "val", ref timeNodeId);
                                                FindAttributeValue(lastChild, "p:spTgt", "spid", ref shapeId);
                                                FindAttributeValue(lastChild, "a:off", "x", ref startDelay);

                                                // Builds a p:animMotion whose behaviour targets
                                                // "style.visibility" and whose p:fmla holds a p:cTn
                                                // carrying the one colour component being set.
                                                XmlElement colorAnim = CreatePresentationElement("animMotion");
                                                colorAnim.SetAttribute("origin", "cTn");
                                                colorAnim.SetAttribute("pathEditMode", "relative");
                                                XmlElement behavior = CreatePresentationElement("cBhvr");
                                                XmlElement timeNode = CreatePresentationElement("cTn");
                                                timeNode.SetAttribute("id", maxFrame.ToString());
                                                timeNode.SetAttribute("val", timeNodeId);
                                                timeNode.SetAttribute("dur", "indefinite");
                                                timeNode.SetAttribute("fill", "hold");
                                                if ((startDelay != ""))
                                                {
                                                    XmlElement startConditions = CreatePresentationElement("stCondLst");
                                                    XmlElement startCondition = CreatePresentationElement("cond");
                                                    startCondition.SetAttribute("delay", startDelay);
                                                    startConditions.AppendChild((XmlNode)startCondition);
                                                    timeNode.AppendChild((XmlNode)startConditions);
                                                }
                                                behavior.AppendChild((XmlNode)timeNode);
                                                XmlElement targetElement = CreatePresentationElement("tgtEl");
                                                XmlElement shapeTarget = CreatePresentationElement("spTgt");
                                                shapeTarget.SetAttribute("spid", shapeId);
                                                targetElement.AppendChild((XmlNode)shapeTarget);
                                                behavior.AppendChild((XmlNode)targetElement);
                                                XmlElement attributeNames = CreatePresentationElement("attrNameLst");
                                                XmlElement attributeName = CreatePresentationElement("attrName");
                                                attributeName.InnerText = "style.visibility";
                                                attributeNames.AppendChild((XmlNode)attributeName);
                                                behavior.AppendChild((XmlNode)attributeNames);
                                                colorAnim.AppendChild((XmlNode)behavior);
                                                XmlElement colorValue = CreatePresentationElement("fmla");
                                                XmlElement colorComponents = CreatePresentationElement("cTn");

                                                // obj is scaled by 1000 and rounded to an int, hue
                                                // is scaled a further 10 times, and the two
                                                // components not being set stay 0. Example: AnimH
                                                // with 0.5 gives rCtrX 5000, rCtrY 0 and rCtrZ 0,
                                                // while AnimS with 0.5 gives rCtrY 500.
                                                int scaledValue = Convert.ToInt32(Convert.ToSingle(obj) * 1000);
                                                int hue = 0;
                                                int saturation = 0;
                                                int lightness = 0;
                                                if (type == Animation2.AnimationCopier.AnimationProperty.AnimH)
                                                    hue = scaledValue * 10;
                                                else if (type == Animation2.AnimationCopier.AnimationProperty.AnimS)
                                                    saturation = scaledValue;
                                                else
                                                    lightness = scaledValue;
                                                colorComponents.SetAttribute("rCtrX", hue.ToString());
                                                colorComponents.SetAttribute("rCtrY", saturation.ToString());
                                                colorComponents.SetAttribute("rCtrZ", lightness.ToString());
                                                colorValue.AppendChild((XmlNode)colorComponents);
                                                colorAnim.AppendChild((XmlNode)colorValue);
                                                setNode.AppendChild((XmlNode)colorAnim);
                                                break;
                                            }
                                        }
                                        break;
                                }
                                // Once the chosen effect is changed, the remaining matches for
                                // this span are skipped. Later spans are still scanned, so another
                                // span with the same StartFrame changes that effect again.
                                if ((effets != -1))
                                    break;
                            }
                        }
                    }
                }
            }
            else
                return SyvoMex.HRESULT.S_FAILED;

            // S_OK only means effects were collected. It does not mean any span matched or that
            // anything changed.
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// ApplyEffectProperties
        /// </summary>
        /// <param name="ralations">List<FrameSpan></param>
        /// <param name="types">Dictionary<AnimationProperty, object></param>
        /// <param name="effets">int</param>
        /// <returns>HRESULT</returns>
        public SyvoMex.HRESULT ApplyEffectProperties(List<FrameSpan> ralations, Dictionary<Animation2.AnimationCopier.AnimationProperty, object> types, int effets = -1)
        {
            // Guard and selection are the same as in SetEffectProperty, but several properties are
            // applied per effect, each inside its own try. A bad value for one property therefore
            // does not stop the others.
            if (document == null || rootElement == null || animationElement == null)
                return SyvoMex.HRESULT.S_FAILED;

            if (nodes.Count > 0)
            {
                foreach (FrameSpan relation in ralations)
                {
                    List<AnimationNode> matches = nodes.FindAll(effect => ((effect.FirstIndex == relation.StartFrame)));
                    for (int i = 0; i < matches.Count; i++)
                    {
                        AnimationNode node = matches[i];
                        int nodeIndex = nodes.IndexOf(node);
                        if ((((effets != -1) && (nodeIndex == effets)))
                            || (effets == -1))
                        {
                            if (node != null)
                            {
                                // Properties are applied in the dictionary's enumeration order.
                                // Keys without a case below, including the shared and colour
                                // types, are ignored here.
                                foreach (KeyValuePair<Animation2.AnimationCopier.AnimationProperty, object> property in types)
                                {
                                    switch (property.Key)
                                    {
                                        case Animation2.AnimationCopier.AnimationProperty.AnimClassType:
                                            try
                                            {
                                                // A value that is not a boxed EffectTypeClassType
                                                // throws InvalidCastException. The empty catch
                                                // swallows it and presetClass keeps its old value.
                                                SyvoMex.EffectTypeClassType classType = (SyvoMex.EffectTypeClassType)property.Value;
                                                string presetClass = "";
                                                if ((classType == SyvoMex.EffectTypeClassType.anim_Enter))
                                                {
                                                    presetClass = "ppt_x";
                                                }
                                                else if ((classType == SyvoMex.EffectTypeClassType.anim_Emphasize))
                                                {
                                                    presetClass = "ppt_y";
                                                }
                                                else if ((classType == SyvoMex.EffectTypeClassType.anim_Exit))
                                                {
                                                    presetClass = "exit";
                                                }
                                                else if ((classType == SyvoMex.EffectTypeClassType.anim_Path))
                                                {
                                                    presetClass = "path";
                                                }
                                                if ((presetClass != ""))
                                                {
                                                    node.element.SetAttribute("presetClass", presetClass);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            break;

                                        case Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount:
                                            try
                                            {
                                                // Here the value is taken as an integer already on
                                                // the stored scale and is not multiplied by 1000.
                                                // Convert.ToInt32 also accepts numeric strings and
                                                // rounds floating values to even. Example: 2500 is
                                                // written as "2500", and a double 2.5 becomes 2. A
                                                // value it cannot convert is swallowed by the catch.
                                                int repeatCount = Convert.ToInt32(property.Value);
                                                // int.MinValue, -1 and -2 all write "indefinite".
                                                // Only -2 also appends the onNext start condition,
                                                // built the same way as in SetEffectProperty.
                                                if ((((repeatCount == int.MinValue) || (repeatCount == -1)) || (repeatCount == -2)))
                                                {
                                                    node.element.SetAttribute("repeatCount", "indefinite");

                                                    if (repeatCount == -2)
                                                    {
                                                        XmlElement conditionList = CreatePresentationElement("stCondLst");
                                                        XmlElement condition = CreatePresentationElement("cond");
                                                        condition.SetAttribute("evt", "onNext");
                                                        condition.SetAttribute("delay", "0");
                                                        XmlElement targetElement = CreatePresentationElement("tgtEl");
                                                        XmlElement slideTarget = CreatePresentationElement("sldTgt");
                                                        targetElement.AppendChild((XmlNode)slideTarget);
                                                        condition.AppendChild((XmlNode)targetElement);
                                                        conditionList.AppendChild((XmlNode)condition);
                                                        node.element.AppendChild((XmlNode)conditionList);
                                                    }
                                                }
                                                else if (((repeatCount % 1000) != 0) || (repeatCount > 0))
                                                {
                                                    node.element.SetAttribute("repeatCount", repeatCount.ToString());
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            break;

                                        case Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur:
                                            try
                                            {
                                                // The time node may be named p:cTn or a:cTn. Only
                                                // the first p:cBhvr child is searched, and only the
                                                // first matching time node inside it is changed.
                                                foreach (XmlNode behaviorNode in node.element.ChildNodes)
                                                {
                                                    if ((behaviorNode.Name == "p:cBhvr"))
                                                    {
                                                        foreach (XmlNode timeNode in behaviorNode.ChildNodes)
                                                        {
                                                            if ((timeNode.Name == "p:cTn") || (timeNode.Name == "a:cTn"))
                                                            {
                                                                // Seconds are turned into whole milliseconds, as in
                                                                // SetEffectProperty. A value that Convert.ToSingle
                                                                // cannot handle is swallowed by the catch, leaving
                                                                // dur unchanged.
                                                                int duration = Convert.ToInt32((Convert.ToSingle(property.Value) * 1000));
                                                                ((XmlElement)timeNode).SetAttribute("dur", duration.ToString());
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            break;

                                        // AnimFixed is accepted and has no effect on the document.
                                        case Animation2.AnimationCopier.AnimationProperty.AnimFixed:
                                            break;
                                    }
                                }

                                // With a chosen index, the remaining matches for this span are
                                // skipped after all listed properties have been applied to it.
                                if (effets != -1)
                                    break;
                            }
                        }
                    }
                }
            }
            else
                return SyvoMex.HRESULT.S_FAILED;
            // As in SetEffectProperty, S_OK is returned whenever effects exist, whether or not any
            // span matched.
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// GetEffectProperty
        /// </summary>
        /// <param name="relations">List<FrameSpan></param>
        /// <param name="type">AnimationProperty</param>
        /// <param name="effectIndex">int</param>
        /// <returns>object</returns>
        public object GetEffectProperty(List<FrameSpan> relations, Animation2.AnimationCopier.AnimationProperty type, int effectIndex)
        {
            // With effectIndex -1, values gather in this dictionary keyed by position in nodes.
            // With a chosen index, the first value found is returned directly. If that index never
            // matches, this empty dictionary comes back instead of a single value, so callers must
            // check the returned type.
            Dictionary<int, object> result = new Dictionary<int, object>();

            if (document == null || rootElement == null || animationElement == null)
                return result;

            if (nodes.Count > 0)
            {
                foreach (FrameSpan relation in relations)
                {
                    // Effects are selected as in the setters: a FirstIndex equal to the span's
                    // StartFrame, then optionally narrowed to one position in nodes.
                    List<AnimationNode> matches = nodes.FindAll(effect => ((effect.FirstIndex == relation.StartFrame)));
                    for (int i = 0; i < matches.Count; i++)
                    {
                        AnimationNode node = matches[i];
                        int nodeIndex = nodes.IndexOf(node);
                        if ((((effectIndex != -1) && (nodeIndex == effectIndex)))
                            || (effectIndex == -1))
                        {
                            if (node != null)
                            {
                                switch (type)
                                {
                                    case Animation2.AnimationCopier.AnimationProperty.AnimFixed:
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimClassType:
                                        SyvoMex.EffectTypeClassType classType = SyvoMex.EffectTypeClassType.anim_None;
                                        // GetAttribute gives an empty string when presetClass is
                                        // absent, and that maps to anim_None like any other
                                        // unrecognised text.
                                        string presetClass = node.element.GetAttribute("presetClass");
                                        if ((presetClass == "ppt_x"))
                                        {
                                            classType = SyvoMex.EffectTypeClassType.anim_Enter;
                                        }
                                        else if ((presetClass == "ppt_y"))
                                        {
                                            classType = SyvoMex.EffectTypeClassType.anim_Emphasize;
                                        }
                                        else if ((presetClass == "exit"))
                                        {
                                            classType = SyvoMex.EffectTypeClassType.anim_Exit;
                                        }
                                        else if ((presetClass == "path"))
                                        {
                                            classType = SyvoMex.EffectTypeClassType.anim_Path;
                                        }

                                        // Dictionary.Add throws ArgumentException if the same
                                        // effect is added twice. That happens here when two spans
                                        // share a StartFrame, and this method has no catch.
                                        if (effectIndex == -1)
                                            result.Add(nodeIndex, classType);
                                        else
                                            return classType;
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur:
                                        foreach (XmlNode behaviorNode in node.element.ChildNodes)
                                        {
                                            if ((behaviorNode.Name == "p:cBhvr"))
                                            {
                                                foreach (XmlNode timeNode in behaviorNode.ChildNodes)
                                                {
                                                    if ((timeNode.Name == "p:cTn"))
                                                    {
                                                        // dur is read as whole milliseconds and returned as
                                                        // seconds in a float. "indefinite" or a missing
                                                        // attribute fails TryParse and adds nothing for this
                                                        // effect. Example: "1500" yields 1.5f.
                                                        string durationText = ((XmlElement)timeNode).GetAttribute("dur");
                                                        int duration = 0;
                                                        if (int.TryParse(durationText, out duration))
                                                        {
                                                            if (effectIndex == -1)
                                                                result.Add(nodeIndex, duration / 1000f);
                                                            else
                                                                return duration / 1000f;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                        break;

                                    case Animation2.AnimationCopier.AnimationProperty.AnimBehaviorWay:
                                        // Only the first p:set child is read. A p:set with no
                                        // children ends the search for this effect with nothing
                                        // recorded.
                                        foreach (XmlNode setNode in node.element.ChildNodes)
                                        {
                                            if ((setNode.Name == "p:set"))
                                            {
                                                if (!setNode.HasChildNodes)
                                                    break;

                                                // Keys are positions among all children of p:set,
                                                // text and comment nodes included. The dictionary is
                                                // returned right after the loop, even with
                                                // effectIndex -1, so only the first selected effect
                                                // whose first p:set has children is reported.
                                                Dictionary<int, AnimationImport.AnimationXmlReader.BehaviorValues> behaviorValues = new Dictionary<int, AnimationImport.AnimationXmlReader.BehaviorValues>();
                                                int childIndex = 0;
                                                foreach (XmlNode valueNode in setNode.ChildNodes)
                                                {
                                                    // A val child holding a p:strVal is way_subtract
                                                    // when it also holds a p:val child, and way_start
                                                    // otherwise. One holding only an mc:strVal is
                                                    // way_end. One with neither adds no entry.
                                                    if (((valueNode.Name == "p:val") || (valueNode.Name == "a:val")) || (valueNode.Name == "mc:val"))
                                                    {
                                                        if ((HasChildNamed(valueNode, "p:strVal")))
                                                        {
                                                            if ((HasChildNamed(valueNode, "p:val")))
                                                            {
                                                                behaviorValues.Add(childIndex, AnimationImport.AnimationXmlReader.BehaviorValues.way_subtract);
                                                            }
                                                            else
                                                            {
                                                                behaviorValues.Add(childIndex, AnimationImport.AnimationXmlReader.BehaviorValues.way_start);
                                                            }
                                                        }
                                                        else if ((HasChildNamed(valueNode, "mc:strVal")))
                                                        {
                                                            behaviorValues.Add(childIndex, AnimationImport.AnimationXmlReader.BehaviorValues.way_end);
                                                        }
                                                    }
                                                    else if ((valueNode.Name == "p:oMath"))
                                                    {
                                                        // p:oMath children are judged by their attributes
                                                        // rather than their children. val together with fmla
                                                        // gives way_subtract, val alone gives way_start, and
                                                        // fmla alone gives way_end.
                                                        if (((XmlElement)valueNode).HasAttribute("val"))
                                                        {
                                                            if ((((XmlElement)valueNode).HasAttribute("fmla")))
                                                            {
                                                                behaviorValues.Add(childIndex, AnimationImport.AnimationXmlReader.BehaviorValues.way_subtract);
                                                            }
                                                            else
                                                            {
                                                                behaviorValues.Add(childIndex, AnimationImport.AnimationXmlReader.BehaviorValues.way_start);
                                                            }
                                                        }
                                                        else if ((((XmlElement)valueNode).HasAttribute("fmla")))
                                                        {
                                                            behaviorValues.Add(childIndex, AnimationImport.AnimationXmlReader.BehaviorValues.way_end);
                                                        }
                                                    }

                                                    // The counter advances for every child, matched or
                                                    // not. Example: children [p:val, whitespace,
                                                    // p:oMath] produce keys 0 and 2.
                                                    childIndex++;
                                                }

                                                return behaviorValues;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // Reached for -1 results, when nothing matched, for AnimFixed, for types without a
            // case, and when no effect had a usable p:set.
            return result;
        }

        /// <summary>
        /// GetEffectProperties
        /// </summary>
        /// <param name="relations">List<FrameSpan></param>
        /// <param name="types">List<AnimationProperty></param>
        /// <param name="effectIndex">int</param>
        /// <returns>object</returns>
        public object GetEffectProperties(List<FrameSpan> relations, List<Animation2.AnimationCopier.AnimationProperty> types, int effectIndex)
        {
            // A chosen effectIndex returns the values list, filled in the order of types. A type
            // that yields nothing adds no entry, so positions in the list need not line up with
            // types. For -1 this dictionary is returned.
            Dictionary<int, object> result = new Dictionary<int, object>();

            if (document == null || rootElement == null || animationElement == null)
                return result;

            List<object> values = new List<object>();

            if (nodes.Count > 0)
            {
                foreach (FrameSpan relation in relations)
                {
                    List<AnimationNode> matches = nodes.FindAll(effect => ((effect.FirstIndex == relation.StartFrame)));
                    for (int i = 0; i < matches.Count; i++)
                    {
                        AnimationNode node = matches[i];
                        int nodeIndex = nodes.IndexOf(node);
                        if ((((effectIndex != -1) && (nodeIndex == effectIndex)))
                            || (effectIndex == -1))
                        {
                            if ((node != null))
                            {
                                // With -1, one dictionary keyed by effect index receives every
                                // property. When a second property is requested, its Add for the
                                // same effect throws. For class type and repeat count the catch
                                // swallows that, and the duration case skips an effect already present.
                                foreach (Animation2.AnimationCopier.AnimationProperty propertyType in types)
                                {
                                    switch (propertyType)
                                    {
                                        case Animation2.AnimationCopier.AnimationProperty.AnimClassType:
                                            try
                                            {
                                                // anim_None stands for a missing or unrecognised
                                                // presetClass, using the same mapping as
                                                // GetEffectProperty.
                                                SyvoMex.EffectTypeClassType classType = SyvoMex.EffectTypeClassType.anim_None;
                                                string presetClass = node.element.GetAttribute("presetClass");
                                                if ((presetClass == "ppt_x"))
                                                {
                                                    classType = SyvoMex.EffectTypeClassType.anim_Enter;
                                                }
                                                else if ((presetClass == "ppt_y"))
                                                {
                                                    classType = SyvoMex.EffectTypeClassType.anim_Emphasize;
                                                }
                                                else if ((presetClass == "exit"))
                                                {
                                                    classType = SyvoMex.EffectTypeClassType.anim_Exit;
                                                }
                                                else if ((presetClass == "path"))
                                                {
                                                    classType = SyvoMex.EffectTypeClassType.anim_Path;
                                                }

                                                if (effectIndex == -1)
                                                    result.Add(nodeIndex, classType);
                                                else
                                                    values.Add(classType);
                                            }
                                            catch
                                            {
                                            }
                                            break;

                                        case Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount:
                                            try
                                            {
                                                // The count defaults to 1000 when the attribute is
                                                // absent. "indefinite" becomes -2 when the first
                                                // p:stCondLst holds an onNext p:cond, and -1
                                                // otherwise. Other text is parsed as an integer.
                                                // Text that fails, such as "2.5", throws
                                                // FormatException, which the catch swallows, adding
                                                // nothing.
                                                int repeatCount = 1000;
                                                if ((node.element.HasAttribute("repeatCount")))
                                                {
                                                    string repeatText = node.element.GetAttribute("repeatCount");
                                                    if ((repeatText == "indefinite"))
                                                    {
                                                        bool untilNext = false;
                                                        // Only the first p:stCondLst child is inspected, and
                                                        // the first onNext condition inside it ends the
                                                        // search.
                                                        foreach (XmlNode conditionList in node.element.ChildNodes)
                                                        {
                                                            if ((conditionList.Name == "p:stCondLst"))
                                                            {
                                                                foreach (XmlNode condition in conditionList.ChildNodes)
                                                                {
                                                                    if (((condition.Name == "p:cond") && ((condition.NodeType == XmlNodeType.Element) && (((XmlElement)condition).HasAttribute("evt")))) && (((XmlElement)condition).GetAttribute("evt") == "onNext"))
                                                                    {
                                                                        untilNext = true;
                                                                        break;
                                                                    }
                                                                }

                                                                break;
                                                            }
                                                        }

                                                        repeatCount = (untilNext ? -2 : -1);
                                                    }
                                                    else
                                                        repeatCount = Convert.ToInt32(node.element.GetAttribute("repeatCount"));
                                                }

                                                if (effectIndex == -1)
                                                    result.Add(nodeIndex, repeatCount);
                                                else
                                                    values.Add(repeatCount);
                                            }
                                            catch
                                            {
                                            }
                                            break;

                                        case Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur:
                                            // Only the first p:cBhvr is read, but every p:cTn or
                                            // a:cTn inside it with a numeric dur is visited. With
                                            // a chosen index, each of them appends a value. With
                                            // -1, only the first value per effect is kept, because
                                            // of the ContainsKey check.
                                            foreach (XmlNode behaviorNode in node.element.ChildNodes)
                                            {
                                                if ((behaviorNode.Name == "p:cBhvr"))
                                                {
                                                    foreach (XmlNode timeNode in behaviorNode.ChildNodes)
                                                    {
                                                        if ((timeNode.Name == "p:cTn") || (timeNode.Name == "a:cTn"))
                                                        {
                                                            string durationText = ((XmlElement)timeNode).GetAttribute("dur");
                                                            int duration = 0;
                                                            if (int.TryParse(durationText, out duration))
                                                            {
                                                                if (effectIndex == -1)
                                                                {
                                                                    if (!result.ContainsKey(nodeIndex))
                                                                        result.Add(nodeIndex, duration / 1000f);
                                                                }
                                                                else
                                                                    values.Add(duration / 1000f);
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            break;

                                        case Animation2.AnimationCopier.AnimationProperty.AnimFixed:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A chosen index always gets the list back, even when it is empty because that index
            // never matched.
            if (effectIndex != -1)
                return values;

            return result;
        }

        /// <summary>
        /// SaveToFile
        /// </summary>
        /// <param name="path">string</param>
        /// <returns>HRESULT</returns>
        public SyvoMex.HRESULT SaveToFile(string path)
        {
            // Writes the in-memory document with all edits to path, replacing any existing file.
            // Errors from Save propagate to the caller, so S_OK means the write completed.
            document.Save(path);
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// SaveToStream
        /// </summary>
        /// <param name="stream">MemoryStream</param>
        /// <returns>HRESULT</returns>
        public SyvoMex.HRESULT SaveToStream(ref MemoryStream stream)
        {
            // Writes from the stream's current position, then flushes and seeks back to 0 so the
            // caller can read from the start. The ref parameter is not reassigned.
            document.Save(stream);
            stream.Flush();
            stream.Seek(0, SeekOrigin.Begin);

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// CollectEffects
        /// </summary>
        /// <param name="element">XmlElement</param>
        private void CollectEffects(XmlElement element)
        {
            // Depth-first walk. An element that is a p:cTn with both grpId and presetClass is
            // recorded, and the walk does not go inside it, so a p:cTn nested within an effect is
            // never collected on its own. A SystemException ends only the current call, and the
            // parent's loop goes on with the next sibling.
            try
            {
                if (element.NodeType == XmlNodeType.Element && element.Name == "p:cTn"
                    && element.HasAttribute("grpId")
                    && element.HasAttribute("presetClass"))
                {
                    // nodes.Count before the Add is the position this effect takes in nodes, and
                    // it is passed to the AnimationNode constructor.
                    AnimationNode effectNode = new AnimationNode(element, nodes.Count);
                    nodes.Add(effectNode);
                }
                else if (element.HasChildNodes)
                {
                    foreach (XmlNode childNode in element.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            CollectEffects((XmlElement)childNode);
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }
        }
    }
}
