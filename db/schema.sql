-- 箱数量调整 (box quantity adjustment): the tables that the screen and its framework read and write.
create table if not exists Boxes (
    BoxNo text primary key, Warehouse_No text, BoxStatus text, BoxType text,
    BillID text, Purchase_ID text, OrderID text, ShelfID text, DeliveryAdviceID text, SortingID text,
    DealereturnID text, ArrivalID text, PuRenoticeID text, ApplyOutID text, DeliveryID text,
    Modifier text, ModifyDate timestamp);
create table if not exists BoxDetail (
    BoxNo text, Goods_No text, ColorID text, Long text, SizeFieldName text, Quantity int not null,
    primary key (BoxNo, Goods_No, ColorID, Long, SizeFieldName));
create table if not exists BoxBill (BoxNo text, AccBillType text, AccBillNo text);
create table if not exists Goods (Goods_No text primary key, Goods_Name text, Size_Class text);
create table if not exists Color (ColorID text primary key, Color text);
-- A barcode with an empty Size is a neat-code (size assortment) barcode.
create table if not exists Barcode (Barcode text primary key, Goods_No text, ColorID text, Long text, Size text);
create table if not exists GoodsLabel (
    LabelNo text primary key, Goods_No text, ColorID text, Long text, Size text, BoxNo text, LabelStatus text);
create table if not exists SizeDict (
    Size_Class text, Size text, SizeFieldName text, SizeOrder int, primary key (Size_Class, Size));
-- Ware_BarcodeError '1' turns the error sound on; Ware_BarcodeErrorFile is the sound file.
create table if not exists WarehouseParam (Warehouse_No text, ParamKey text, ParamValue text, primary key (Warehouse_No, ParamKey));
create table if not exists AccessRight (UserID text, FunctionID text, ItemName text, primary key (UserID, FunctionID, ItemName));
create table if not exists LanguageText (
    Language text, Category text, Module text, Text text, Translation text, primary key (Language, Category, Module, Text));
create table if not exists OperateLog (
    LogID serial primary key, LogType smallint, DllName text, FunctionName text, Operation text, KeyNo text, BillID text,
    UserID text, LogTime timestamp);
