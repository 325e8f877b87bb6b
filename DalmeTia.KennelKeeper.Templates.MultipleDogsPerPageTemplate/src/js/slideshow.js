// The front page slideshow (indexSlideShow.htm): shows the pictures that data.xml lists
// (<photo><file name="" width="" height="" caption=""/>...</photo>) one after another.
var slides = [];
var current = 0;

function showSlide() {
    var slide = slides[current];
    var image = document.getElementById('slide');
    var caption = document.getElementById('slideCaption');
    image.src = slide.getAttribute('name');
    image.width = slide.getAttribute('width');
    image.height = slide.getAttribute('height');
    caption.innerHTML = '';
    caption.appendChild(document.createTextNode(slide.getAttribute('caption')));
    current = (current + 1) % slides.length;
}

window.onload = function () {
    var request = new XMLHttpRequest();
    request.open('GET', 'data.xml', false);
    request.send(null);
    slides = request.responseXML.getElementsByTagName('file');
    if (slides.length > 0) {
        showSlide();
        setInterval(showSlide, 5000);
    }
};
