/*
 * Plain holder for one email attachment, built from an email body and read when attachment rows
 * are drawn.
 */
namespace UserInterface.Windows.Common {
    class EmailAttachmentData
    {
        //0-物品;1-装备;2-天赋;3-礼包类型;4-元宝类型;5-英雄类型;6-灵宠类型
        public int class_id_;                 //物品,装备,天赋,灵宠class_id，英雄卡号
        public int item_type_;
        public int count_;               //数量	装备则默认为1
        public int qulity_;             //品质
    }
}
