-- The car park's WeChat Pay settings: one row, written by Park_AddWechatAndAlipayConfig_ZZW.
CREATE TABLE T_PAK_WeChat_PayParams (
    WeChatAPPID varchar(100),
    WeChatMCHID varchar(100),
    WeChatSubMCHID varchar(100),
    WeChatKEY varchar(200),
    WeChatSSLCERT_PASSWORD varchar(200),
    TagName varchar(100),
    GoodsName varchar(100)
);
