/*
 * Maps configuration items to icon indexes in one shared ImageList and fetches images by index.
 * The list comes from a single ImageForm that the static initializer creates before the class is
 * first used. The station-explorer lookup picks a base index from the item's type, node type or
 * tag type, then shifts indexes of 12 and above by one for a verification error or by two for a
 * disabled item. The item-ID view uses only the OPC, tag and branch icons. Out-of-range or
 * undefined indexes give a null image instead of an exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeVik.Config.Items;

namespace DalmeVik.Config.Tool
{
    /// <summary>
    /// OpcX-Configで利用するイメージリソースにアクセスするためのクラスです。
    /// </summary>
    public class ImageResource
    {
        /// <summary>
        /// Every read of ImageList goes through this one form instance, so all callers get the same
        /// image list.
        /// </summary>
        static private ImageForm _ImageForm = new ImageForm();

        /// <summary>
        /// イメージコレクションを取得します。
        /// </summary>
        public static ImageList ImageList
        {
            get { return _ImageForm.ImageList; }
        }

        /// <summary>
        /// 指定したインデックスのイメージを取得します。
        /// </summary>
        /// <param name="imageIndex">アイコンインデックスを指定します。</param>
        /// <returns>Imageインスタンスを返却します。アクセスできなかった場合はnullを返却します。</returns>
        public static Image GetImage(int imageIndex)
        {
            ImageList.ImageCollection images = ImageList.Images;
            // Negative or too-large indexes give null instead of throwing, including the -1 that
            // the lookups below return for unmatched items.
            if (imageIndex < 0 || imageIndex >= images.Count) 
            {
                return null;
            }
            return ImageList.Images[imageIndex];
        }

        /// <summary>
        /// 指定したインデックスのイメージを取得します。
        /// </summary>
        /// <param name="imageIndex">アイコンインデックスを指定します。</param>
        /// <returns>Imageインスタンスを返却します。アクセスできなかった場合はnullを返却します。</returns>
        public static Image GetImage(ImageIndex imageIndex)
        {
            // Enum.IsDefined rejects integers cast into ImageIndex that have no named member, so
            // only named indexes reach the bounds check.
            if (!Enum.IsDefined(typeof(ImageIndex), imageIndex))
            {
                return null;
            }
            return GetImage((int)imageIndex);
        }

        /// <summary>
        /// ステーションブラウザーで利用するイメージを取得します。
        /// </summary>
        /// <param name="item">イメージを取得するアイテムを指定します。</param>
        /// <returns>Imageインスタンスを返却します。</returns>
        public static Image GetStationExplorerImage(ItemManager item)
        {
            // A null or unmatched item gives -1, which GetImage turns into null.
            return GetImage(GetStationExplorerImageIndex(item));
        }

        /// <summary>
        /// ステーションブラウザーで利用するアイコンインデックスを取得します。
        /// </summary>
        /// <param name="item">アイコンインデックスを取得するアイテムを指定します。</param>
        /// <returns>アイコンインデックスを返却します。</returns>
        public static int GetStationExplorerImageIndex(ItemManager item)
        {
            // -1 is the no-icon result, kept for null items and for any type or subtype that no
            // branch below matches.
            int imageIndex = -1;
            if (item == null)
            {
                return imageIndex;
            }

            ItemType itemType = item.ItemType;
            if (itemType == ItemType.Root)
            {
                imageIndex = (int)ImageIndex.Peltetro;
            }
            else if (itemType == ItemType.NodeCategory)
            {
                imageIndex = (int)ImageIndex.TreeClose;
            }
            else if (itemType == ItemType.Node)
            {
                // The as-cast covers an item whose ItemType says Node but that is not a Node
                // instance; the index then stays -1.
                Node node = item as Node;
                if (node != null)
                {
                    // These checks are separate ifs rather than else-ifs, but a node has one
                    // NodeType, so at most one of them assigns; a node type not listed here leaves
                    // -1.
                    if (node.NodeType == NodeType.ProServerEX)
                    {
                        imageIndex = (int)ImageIndex.ProServerEX;
                    }

                    if (node.NodeType == NodeType.AGP)
                    {
                        imageIndex = (int)ImageIndex.AGP;
                    }

                    if (node.NodeType == NodeType.GP)
                    {
                        imageIndex = (int)ImageIndex.GP;
                    }

                    if (node.NodeType == NodeType.WinGP)
                    {
                        imageIndex = (int)ImageIndex.WinGP;
                    }

                    if (node.NodeType == NodeType.GP4X)
                    {
                        imageIndex = (int)ImageIndex.GP4X;
                    }

                    if (node.NodeType == NodeType.ST6X)
                    {
                        imageIndex = (int)ImageIndex.SP5X;
                    }

                    // ST6X and SP5X nodes share the same icon block.
                    if (node.NodeType == NodeType.SP5X)
                    {
                        imageIndex = (int)ImageIndex.SP5X;
                    }
                }
            }
            else if (itemType == ItemType.Machine)
            {
                imageIndex = (int)ImageIndex.Machine;
            }
            else if (itemType == ItemType.SymbolSheet)
            {
                imageIndex = (int)ImageIndex.SymbolSheet;
            }
            else if (itemType == ItemType.TagGroupWithSymbol)
            {
                imageIndex = (int)ImageIndex.SymbolGroup;
            }
            else if (itemType == ItemType.TagGroup)
            {
                imageIndex = (int)ImageIndex.TagGroup;
            }
            else if ((itemType == ItemType.TagWithDevice) || (itemType == ItemType.TagWithSymbol))
            {
                // Tags whose type is not analog, digital or string keep -1 and so get no icon.
                Tag tag = item as Tag;
                if (tag != null)
                {
                    if (tag.TagType == TagType.AnalogTag)
                    {
                        imageIndex = (int)ImageIndex.AnalogTag;
                    }
                    else if (tag.TagType == TagType.DigitalTag)
                    {
                        imageIndex = (int)ImageIndex.DigitalTag;
                    }
                    else if (tag.TagType == TagType.StringTag)
                    {
                        imageIndex = (int)ImageIndex.StringTag;
                    }
                }
            }

            // Only the kinds from 12 on have error and disabled icons; the root, the node
            // category and an unmatched type (-1) keep their index.
            if (imageIndex < 12)
            {
                return imageIndex;
            }

            // A verification error takes precedence, so an item with an error gets base+1 even
            // when it is also disabled; only a normal, disabled item gets base+2. For a base of
            // 15, an error gives 16, a disabled normal item gives 17, and an enabled normal item
            // stays at 15.
            if (item.VerificationResult != ItemVerificationResult.Normal)
            {
                ++imageIndex;
            }
            else if (!item.Enable)
            {
                imageIndex += 2;
            }

            return imageIndex;
        }

        /// <summary>
        /// アイテムID表示ビューで利用するアイコンインデックスを取得します。
        /// </summary>
        /// <param name="item">アイコンインデックスを取得するアイテムを指定します。</param>
        /// <returns>アイコンインデックスを返却します。</returns>
        public static int GetItemIDViewImageIndex(ItemManager item)
        {
            // Unlike the station-explorer lookup, this index never adds error or disabled offsets.
            int imageIndex = -1;
            if (item == null)
            {
                return imageIndex;
            }

            ItemType itemType = item.ItemType;

            if (item.ItemType == ItemType.Root)
            {
                imageIndex = (int)ImageIndex.OPC;
            }
            else if (item.VerificationResult == ItemVerificationResult.Normal)
            {
                if ((itemType == ItemType.TagWithDevice) || (itemType == ItemType.TagWithSymbol))
                {
                    imageIndex = (int)ImageIndex.Tag;
                }
                else
                {
                    imageIndex = (int)ImageIndex.Branch;
                }
            }

            return imageIndex;
        }
    }
}
