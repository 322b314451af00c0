//タッチ情報(今は何も持たない)
public class MyTouch {
}
